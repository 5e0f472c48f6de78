/*
 * Test screen for in-app purchases through an OpenIAB-backed delegate with a randomized
 * verificator. Awake builds the delegate with the Google Play key. Start attaches the event
 * handlers and then calls Initialize with the configured product ids. OnDestroy detaches the
 * handlers and frees the delegate. OnGUI lets the user type an index into ids and buy the selected
 * product; results are only logged.
 */
using System.Collections.Generic;
using UnityEngine;

using Helpshift;
using SollaRix.Purchases;

namespace SollaRix.Tests
{
	public sealed class TestInApps : MonoBehaviour
	{
		private IIAPDelegate iapDelegate;

		private int idx;
		private string id;
		[SerializeField] Rect consoleButtonRect = new Rect(10, 10, 200, 20);
		[SerializeField] Rect textRect = new Rect(10, 100, 40, 20);
		[SerializeField] Rect labelRect = new Rect(50, 100, 100, 20);
		[SerializeField] Rect buttonRect = new Rect(10, 120, 100, 40);
		[SerializeField] private string[] ids;
		[SerializeField] private string googlePlayApiKey;

		private void Awake()
		{
			var verificator = new TestInAppsPurchaseVerificator();
			// The verificator picks random outcomes, so purchases may succeed, fail or report
			// nothing from one try to the next.
			iapDelegate = new OpenIABIAPDelegate(new Dictionary<string, string>() {{OnePF.OpenIAB_Android.STORE_GOOGLE , googlePlayApiKey}}, verificator);
		}

		private void Start()
		{
			// Handlers are attached before Initialize, so events raised during initialization
			// reach them.
			iapDelegate.ProductInfoUpdated += OnUpdateProductInfo;
			iapDelegate.ProductInfoUpdateFailed += OnUpdateProductInfoFailed;
			iapDelegate.PurchaseSucceded += OnPurchaseSuccess;
			iapDelegate.PurchaseFailed += OnPurchaseFail;
			iapDelegate.Initialize(ids);
		}

		private void OnDestroy()
		{
			iapDelegate.ProductInfoUpdated -= OnUpdateProductInfo;
			iapDelegate.ProductInfoUpdateFailed -= OnUpdateProductInfoFailed;
			iapDelegate.PurchaseSucceded -= OnPurchaseSuccess;
			iapDelegate.PurchaseFailed -= OnPurchaseFail;
			iapDelegate.Free();
		}

		private void OnGUI()
		{
			// On a parse failure TryParse writes 0 into idx but leaves id unchanged. An
			// out-of-range number also keeps the previously selected id.
			if (int.TryParse(GUI.TextField(textRect, idx.ToString()), out idx))
			{
				if (idx >= 0 && idx < ids.Length)
				{
					id = ids[idx];
				}
			}
			GUI.Label(labelRect, id);
			if (GUI.Button(buttonRect, "Purchase"))
			{
				iapDelegate.Purchase(id);
			}
		}

		/// <summary>
		/// Received product data is not used.
		/// </summary>
		private void OnUpdateProductInfo(ProductData[] data)
		{
		}

		private void OnUpdateProductInfoFailed(string id)
		{
			Debug.LogWarning(string.Format("Product info update failed:{0}", id));
		}

		private void OnPurchaseSuccess(string id)
		{
			Debug.Log(string.Format("Purchase success: {0}", id));
		}

		private void OnPurchaseFail(string error)
		{
			Debug.LogWarning(error);
		}
	}
}

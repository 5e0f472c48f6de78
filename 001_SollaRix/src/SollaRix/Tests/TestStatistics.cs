/*
 * Test screen for the analytics wrapper. Text fields edit the user id, in-app id, price, currency
 * and amount. The Test button sets the user id, then sends a session start, a main hall level
 * event, a business event and a custom event, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

using Helpshift;
using SollaRix.Client.Analytics;
using FB = Facebook.Unity.FB;
namespace SollaRix.Tests
{
	public sealed class TestStatistics : MonoBehaviour
	{
		[SerializeField] Rect consoleButtonRect = new Rect(10, 10, 200, 20);
		[SerializeField] private string userId = "00000";
		[SerializeField] private string inAppId = "com.garrolia.traps.test";
		[SerializeField] private string price = "0.99";
		[SerializeField] private string currency = "USD";
		[SerializeField] private int amount = 100500;
		[SerializeField] private int mainHallLevel = 666;
		[SerializeField] private Rect buttonRect = new Rect(10, 120, 100, 40);
		[SerializeField] Rect textRect = new Rect(10, 100, 40, 20);
		private Rect txtRect;
		[SerializeField] private int textWidth = 100;

		private void OnGUI()
		{
			// Each frame the row starts again at textRect, and every field shifts right by
			// textWidth; with the defaults the fields sit at x = 10, 110, 210, 310 and 410.
			txtRect = textRect;
			userId = GUI.TextField(txtRect, userId);
			txtRect.x += textWidth;
			inAppId = GUI.TextField(txtRect, inAppId);
			txtRect.x += textWidth;
			price = GUI.TextField(txtRect, price);
			txtRect.x += textWidth;
			currency = GUI.TextField(txtRect, currency);
			txtRect.x += textWidth;
			// A non-numeric entry sets amount to 0.
			int.TryParse(GUI.TextField(txtRect, amount.ToString()), out amount);
			if (GUI.Button(buttonRect, "Test"))
			{
				Statistics.Instance.SetUserId(userId);
				Statistics.Instance.StartSession();
				// mainHallLevel has no text field, so the serialized value is sent.
				Statistics.Instance.SendMainHallLevelEvent(mainHallLevel);
				Statistics.Instance.SendBusinessEvent(inAppId, price, currency, amount);
				Statistics.Instance.SendEvent("Test", new Dictionary<string, string> {{"TestParam1", "TestStringValue"}, {"TestParam2", "0.45"}});
			}
		}
	}
}

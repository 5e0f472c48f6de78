using System;
using System.Collections.Generic;
using System.Linq;
using OnePF;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Purchases
{
    /// <summary>
    /// Buys through the OpenIAB billing plugin. A purchase the store reports as paid is handed to
    /// the verificator, and PurchaseSucceded is raised only when the verificator confirms the same
    /// product; anything else ends in PurchaseFailed with the product id. One purchase at a time.
    /// </summary>
    public sealed class OpenIABIAPDelegate : IIAPDelegate
    {
        private readonly Dictionary<string, string> storeKeys;
        private readonly IInAppPurchaseVerificator verificator;

        private string[] productIds = new string[0];
        private bool billingSupported;

        /// <summary>
        /// The product being bought or verified, and the payload the store must hand back with it.
        /// </summary>
        private string pendingProductId;
        private string pendingPayload;

        public event Action<ProductData[]> ProductInfoUpdated;
        public event Action<string> ProductInfoUpdateFailed;
        public event Action<string> PurchaseSucceded;
        public event Action<string> PurchaseFailed;

        public OpenIABIAPDelegate(Dictionary<string, string> storeKeys, IInAppPurchaseVerificator verificator)
        {
            this.storeKeys = storeKeys;
            this.verificator = verificator;
        }

        public void Initialize(string[] ids)
        {
            productIds = ids ?? new string[0];

            OpenIAB.billingSupportedEvent += OnBillingSupported;
            OpenIAB.queryInventorySucceededEvent += OnQueryInventorySucceeded;
            OpenIAB.purchaseSucceededEvent += OnPurchaseSucceeded;
            OpenIAB.purchaseFailedEvent += OnPurchaseFailed;
            verificator.VerificationSucceed += OnVerificationSucceed;
            verificator.VerificationFailed += OnVerificationFailed;

            OpenIAB.init(storeKeys);
        }

        public void Free()
        {
            OpenIAB.billingSupportedEvent -= OnBillingSupported;
            OpenIAB.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
            OpenIAB.purchaseSucceededEvent -= OnPurchaseSucceeded;
            OpenIAB.purchaseFailedEvent -= OnPurchaseFailed;
            verificator.VerificationSucceed -= OnVerificationSucceed;
            verificator.VerificationFailed -= OnVerificationFailed;

            billingSupported = false;
            pendingProductId = null;
            pendingPayload = null;
        }

        public void Purchase(string productId)
        {
            if (!billingSupported || pendingProductId != null || !productIds.Contains(productId))
            {
                Debug.LogWarning(string.Format("Purchase of {0} refused: billing {1}, pending {2}", productId,
                    billingSupported ? "supported" : "not supported", pendingProductId ?? "none"));
                PurchaseFailed.SafeInvoke(productId);
                return;
            }

            pendingProductId = productId;
            pendingPayload = Guid.NewGuid().ToString("N");
            OpenIAB.purchaseProduct(productId, pendingPayload);
        }

        private void OnBillingSupported()
        {
            billingSupported = true;
            OpenIAB.queryInventory(productIds);
        }

        /// <summary>
        /// Products the store does not list are reported one by one as failed.
        /// </summary>
        private void OnQueryInventorySucceeded(string[] skus, OnePF.Purchase[] owned)
        {
            var known = skus ?? new string[0];
            foreach (var id in productIds.Where(id => !known.Contains(id)))
            {
                ProductInfoUpdateFailed.SafeInvoke(id);
            }
            ProductInfoUpdated.SafeInvoke(known.Where(id => productIds.Contains(id)).Select(id => new ProductData { Id = id }).ToArray());
        }

        /// <summary>
        /// A paid purchase is not yet a success: it goes to the verificator first, with what the store
        /// gives to verify it: the token as the receipt, the purchase data and its signature.
        /// </summary>
        private void OnPurchaseSucceeded(OnePF.Purchase purchase)
        {
            if (pendingProductId == null)
            {
                Debug.LogWarning("Store reported a purchase nobody waits for");
                return;
            }
            if (purchase == null || purchase.Sku != pendingProductId || purchase.DeveloperPayload != pendingPayload)
            {
                Debug.LogError("Store reported a purchase that does not match the one requested");
                FailPending();
                return;
            }

            verificator.Verify(purchase.Sku, purchase.Token, purchase.Signature, purchase.OriginalJson);
        }

        private void OnPurchaseFailed(int errorCode, string message)
        {
            Debug.LogWarning(string.Format("Purchase failed ({0}): {1}", errorCode, message));
            FailPending();
        }

        private void OnVerificationSucceed(string productId)
        {
            if (pendingProductId == null)
            {
                return;
            }
            // A confirmation naming another product confirms nothing.
            if (productId != pendingProductId)
            {
                Debug.LogError(string.Format("Verification answered for {0}, not {1}", productId, pendingProductId));
                FailPending();
                return;
            }

            pendingProductId = null;
            pendingPayload = null;
            PurchaseSucceded.SafeInvoke(productId);
        }

        private void OnVerificationFailed(string productId)
        {
            FailPending();
        }

        private void FailPending()
        {
            var productId = pendingProductId;
            pendingProductId = null;
            pendingPayload = null;
            if (productId != null)
            {
                PurchaseFailed.SafeInvoke(productId);
            }
        }
    }
}

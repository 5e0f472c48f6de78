// Stand-in for the OpenIAB (OnePF) in-app billing plugin: not the real plugin. No store is reached: the store
// answers unpaid (every purchase fails, nothing is owned). Only a test's own call to OpenIAB.SetPaidForTests may
// make purchases go through.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    /// <summary>
    /// A purchase the stand-in store hands back when purchases are set to go through.
    /// </summary>
    public class Purchase
    {
        public string Sku { get; internal set; }
        public string OrderId { get; internal set; }
        public string DeveloperPayload { get; internal set; }
        public string Token { get; internal set; }

        /// <summary>
        /// The store's purchase data (JSON) and its signature, which a server verifies an Android purchase with.
        /// The stand-in store has no signing key: its signature is empty.
        /// </summary>
        public string OriginalJson { get; internal set; }
        public string Signature { get; internal set; }
    }

    public static class OpenIAB
    {
        public const int ErrorUnpaid = 1;

        private static bool _paid;
        private static readonly List<Purchase> _owned = new List<Purchase>();

        /// <summary>
        /// Raised by init once the store keys are given.
        /// </summary>
        public static event Action billingSupportedEvent;

        /// <summary>
        /// Raised by queryInventory with the skus asked for and the purchases owned (none unless paid for tests).
        /// </summary>
        public static event Action<string[], Purchase[]> queryInventorySucceededEvent;

        public static event Action<Purchase> purchaseSucceededEvent;

        /// <summary>
        /// Error code and message.
        /// </summary>
        public static event Action<int, string> purchaseFailedEvent;

        /// <summary>
        /// Test hook: true makes later purchases go through and be owned; false (the default) answers unpaid and
        /// forgets what was owned.
        /// </summary>
        public static void SetPaidForTests(bool paid)
        {
            _paid = paid;
            if (!paid)
            {
                _owned.Clear();
            }
        }

        public static void init(Dictionary<string, string> storeKeys)
        {
            Debug.Log(string.Format("[OpenIAB stand-in] init with {0} store key(s)", storeKeys != null ? storeKeys.Count : 0));
            var handler = billingSupportedEvent;
            if (handler != null)
            {
                handler();
            }
        }

        public static void queryInventory(string[] skus)
        {
            var handler = queryInventorySucceededEvent;
            if (handler != null)
            {
                handler(skus ?? new string[0], _owned.ToArray());
            }
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            if (!_paid)
            {
                Debug.Log("[OpenIAB stand-in] purchase not paid: " + sku);
                var failed = purchaseFailedEvent;
                if (failed != null)
                {
                    failed(ErrorUnpaid, "The stand-in store answers unpaid");
                }
                return;
            }

            var purchase = new Purchase
            {
                Sku = sku,
                OrderId = "stand-in-order-" + Guid.NewGuid().ToString("N"),
                DeveloperPayload = developerPayload,
                Token = Guid.NewGuid().ToString("N"),
                Signature = string.Empty,
            };
            purchase.OriginalJson = string.Format(
                "{{\"orderId\":\"{0}\",\"productId\":\"{1}\",\"purchaseTime\":{2},\"purchaseState\":0,\"developerPayload\":\"{3}\",\"purchaseToken\":\"{4}\"}}",
                purchase.OrderId, sku, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), developerPayload, purchase.Token);
            _owned.Add(purchase);

            var succeeded = purchaseSucceededEvent;
            if (succeeded != null)
            {
                succeeded(purchase);
            }
        }
    }
}

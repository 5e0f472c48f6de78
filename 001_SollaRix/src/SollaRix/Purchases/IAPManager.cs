using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Analytics;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Scripts;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Purchases
{
    /// <summary>
    /// The crystal packs of the shop and their purchase. A purchase goes to the store through
    /// OpenIABIAPDelegate, which has the game server verify it; the pack's crystals are added only
    /// when that verification confirms the pack bought. One purchase at a time.
    /// </summary>
    public sealed class IAPManager : MonoSingleton<IAPManager>
    {
        #region Fields

        [SerializeField]
        private string googlePlayApiKey;

        [SerializeField]
        private CrystalPackDescription[] crystalPacks =
        {
            new CrystalPackDescription("com.garrolia.traps.crystals100", "Handful of crystals", "100 crystals", "Traps.crystalsPack1", 100, "0.99", "USD"),
            new CrystalPackDescription("com.garrolia.traps.crystals550", "Pouch of crystals", "550 crystals", "Traps.crystalsPack2", 550, "4.99", "USD"),
            new CrystalPackDescription("com.garrolia.traps.crystals1200", "Bag of crystals", "1200 crystals", "Traps.crystalsPack3", 1200, "9.99", "USD"),
            new CrystalPackDescription("com.garrolia.traps.crystals2500", "Box of crystals", "2500 crystals", "Traps.crystalsPack4", 2500, "19.99", "USD"),
            new CrystalPackDescription("com.garrolia.traps.crystals6500", "Chest of crystals", "6500 crystals", "Traps.crystalsPack5", 6500, "49.99", "USD")
        };

        private IIAPDelegate iapDelegate;

        /// <summary>
        /// The pack being bought; null while no purchase runs.
        /// </summary>
        private CrystalPackDescription pendingPack;

        #endregion Fields

        #region Events

        public event Action PurchaseStarted;

        /// <summary>
        /// true when the purchase was verified and its crystals added.
        /// </summary>
        public event Action<bool> PurchaseFinished;

        #endregion Events

        #region Methods

        public CrystalPackDescription[] GetCrystalPackDescriptions()
        {
            return crystalPacks;
        }

        /// <summary>
        /// A purchase already running keeps this one from starting, without any event; an unknown
        /// pack finishes at once as failed.
        /// </summary>
        public void Purchase(string packId)
        {
            if (pendingPack != null)
            {
                Debug.LogWarning(string.Format("Purchase of {0} refused: {1} is being bought", packId, pendingPack.Id), this);
                return;
            }

            var pack = crystalPacks.FirstOrDefault(p => p.Id == packId);
            if (pack == null || iapDelegate == null)
            {
                Debug.LogError("Unknown crystal pack: " + packId, this);
                PurchaseFinished.SafeInvoke(false);
                return;
            }

            pendingPack = pack;
            PurchaseStarted.SafeInvoke();
            iapDelegate.Purchase(pack.Id);
        }

        protected override void Awake()
        {
            base.Awake();
            if (!IsInstance)
            {
                return;
            }

            iapDelegate = new OpenIABIAPDelegate(
                new Dictionary<string, string> { { OnePF.OpenIAB_Android.STORE_GOOGLE, googlePlayApiKey } },
                new ServerInAppPurchaseVerificator());
            iapDelegate.ProductInfoUpdated += OnProductInfoUpdated;
            iapDelegate.PurchaseSucceded += OnPurchaseSucceded;
            iapDelegate.PurchaseFailed += OnPurchaseFailed;
            iapDelegate.Initialize(crystalPacks.Select(p => p.Id).ToArray());
        }

        protected override void OnDestroy()
        {
            if (IsInstance && iapDelegate != null)
            {
                iapDelegate.ProductInfoUpdated -= OnProductInfoUpdated;
                iapDelegate.PurchaseSucceded -= OnPurchaseSucceded;
                iapDelegate.PurchaseFailed -= OnPurchaseFailed;
                iapDelegate.Free();
                iapDelegate = null;
            }
            base.OnDestroy();
        }

        private void OnProductInfoUpdated(ProductData[] products)
        {
            foreach (var product in products)
            {
                var pack = crystalPacks.FirstOrDefault(p => p.Id == product.Id);
                if (pack != null && !string.IsNullOrEmpty(product.FormattedPrice))
                {
                    pack.StorePrice = product.FormattedPrice;
                }
            }
        }

        /// <summary>
        /// Reached only after the server verified the purchase; a success for another pack than the
        /// one being bought adds nothing.
        /// </summary>
        private void OnPurchaseSucceded(string productId)
        {
            var pack = pendingPack;
            if (pack == null || pack.Id != productId)
            {
                Debug.LogError(string.Format("Verified purchase of {0} was not requested", productId), this);
                return;
            }

            PlayerModel.Instance.Resources.Add(ResourceTypes.Gems, pack.Amount);
            PlayerIdentityScenario.Instance.UpdatePlayerBill();

            var statistics = Statistics.Instance;
            if (statistics != null)
            {
                statistics.SendBusinessEvent(pack.Id, pack.Price, pack.Currency, pack.Amount);
            }

            Finish(true);
        }

        private void OnPurchaseFailed(string productId)
        {
            if (pendingPack == null || pendingPack.Id != productId)
            {
                return;
            }
            Finish(false);
        }

        private void Finish(bool success)
        {
            pendingPack = null;
            PurchaseFinished.SafeInvoke(success);
        }

        #endregion Methods
    }
}

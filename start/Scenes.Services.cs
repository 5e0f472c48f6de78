// The host (not the engine): the main level's objects for purchases, analytics, support and the restart button, and
// the loading scene's error screens (jobs J22, J25, J28, J30), as the scenes hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.ApplicationLoad;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.Analytics;
using SollaRix.Client.UI;
using SollaRix.DebugTools;
using SollaRix.Purchases;
using SollaRix.UIScreens;
using SollaRix.UIScreens.LostServerConnection;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>
        /// The loading screen's prefabs of its error screens: the lost-connection screen, its retry button in the
        /// container it shows; the maintenance panel, its notice holding the server's text and the restart button
        /// (UIRestartButtonController) with which the player asks the server again once the maintenance is over; the
        /// outdated-client screen, its update button in the object it shows at the refusal.
        /// </summary>
        static partial void BuildServiceLoadingObjects(GameObject uiRoot)
        {
            var loadScreen = uiRoot.GetComponentInChildren<ApplicationLoadScreenController>();
            var lost = EngineHost.NewPrefab("_lostServerConnectionScreenPrefab").AddComponent<LostServerConnectionScreenController>();
            GameObject container = Child(lost.gameObject, "_container");
            SetField(lost, "_container", container);
            SetField(lost, "_retryButton", Button(container, "_retryButton", "Retry"));
            SetField(loadScreen, "_lostServerConnectionScreenPrefab", lost);

            var maintenance = EngineHost.NewPrefab("_serverMaintenancePanelControllerPrefab").AddComponent<ServerMaintenancePanelController>();
            GameObject notice = Child(maintenance.gameObject, "_uiObject");
            notice.SetActive(false);
            SetField(maintenance, "_uiObject", notice);
            SetField(maintenance, "_uiLabel", Child(notice, "_uiLabel").AddComponent<UILabel>());
            Child(notice, "RestartButton").AddComponent<UIRestartButtonController>();
            SetField(loadScreen, "_serverMaintenancePanelControllerPrefab", maintenance);

            var version = Child(loadScreen.gameObject, "_incorrectClientVersionScreen").AddComponent<IncorrectClientVersionPanelController>();
            GameObject refusal = Child(version.gameObject, "uiObject");
            refusal.SetActive(false);
            SetField(version, "uiObject", refusal);
            SetField(version, "updateButton", Button(refusal, "updateButton", "Update"));
            SetField(loadScreen, "_incorrectClientVersionScreen", version);
        }

        static partial void BuildServiceObjects(GameObject uiRoot)
        {
            // The singletons the scene holds at its root: they keep their object across loads (DontDestroyOnLoad).
            new GameObject("IAPManager").AddComponent<IAPManager>();
            new GameObject("StatisticsComponent").AddComponent<StatisticsComponent>();
            new GameObject("HelpshiftLogCollectorComponent").AddComponent<HelpshiftLogCollectorComponent>();

            // The shop window shows itself by activating its own object. Its crystal section (a tab of the shop's) builds
            // one item a pack from the hidden template in its grid.
            // (The shop itself: start/Scenes.City.cs.)
            ShopController shop = EngineHost.FindAll<ShopController>().Single();
            GameObject crystals = Child(shop.gameObject, "CrystalSection");
            var crystalSection = crystals.AddComponent<CrystalsShopSection>();
            crystalSection.grid = Child(crystals, "Grid").AddComponent<UIGrid>();
            crystalSection.itemTemplate = Child(crystalSection.grid.gameObject, "GemShopItem");
            crystalSection.itemTemplate.SetActive(false);
            crystalSection.itemTemplate.AddComponent<GemShopItemController>();
            shop.CrystalSection = crystalSection;
            ShopTab(shop, "CrystalTab", crystalSection);

            // After the packs, the items that buy a storage's missing resources for gems ("GoldFillItem", "ManaFillItem")
            // or a tenth of its capacity ("GoldBundleItem", "ManaBundleItem"), asked in the scene's purchase box
            // ("PurchaseResourceScenario/payWithCrystalsMessageBox/AcceptButtonController" buys).
            var purchase = Child(uiRoot, "PurchaseResourceScenario").AddComponent<UIPurchaceResourceAmountForCrystalsScenario>();
            var items = new List<ShopItemController>();
            foreach (string resource in new[] { "Gold", "Mana" })
            {
                var fill = Child(crystals, resource + "FillItem").AddComponent<ResourceFillShopItemController>();
                fill.Item = resource;
                SetField(fill, "payWithCrystalsScenario", purchase);
                items.Add(fill);
                var bundle = Child(crystals, resource + "BundleItem").AddComponent<ResourceBundleShopItemController>();
                bundle.Item = resource;
                bundle.ItemAmount = 10;
                SetField(bundle, "payWithCrystalsScenario", purchase);
                items.Add(bundle);
            }
            typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(crystalSection, items);

            // The support button pushes the player to Helpshift and opens its conversation.
            GameObject helpShift = Child(uiRoot, "HelpShiftButton");
            helpShift.AddComponent<UIButtonController>();
            helpShift.AddComponent<HelpShiftButton>();

            Child(uiRoot, "RestartButton").AddComponent<UIRestartButtonController>();
        }
    }
}

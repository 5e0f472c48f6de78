// The host (not the engine): the main level's objects for the gems, champions and shield jobs (speed up with gems, the
// tavern and the magic forge, the castle shield) as the scene would hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.UI.ContextUI;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>The shield section's items by shield id (ItemAmount), as the design's shields.</summary>
        private static readonly int[] ShieldItems = { 1, 2, 3 };

        static partial void BuildChampionObjects(GameObject uiRoot)
        {
            // The scene's one pay-with-crystals scenario: its message box asks to pay, its accept button spends.
            var payWithCrystals = Child(uiRoot, "PayWithCrystalsScenario").AddComponent<UIPayWithCrystalsScenario>();

            // Upgrading with no free builder offers to finish another building for gems (the info window's scenario).
            var releaseBuilder = Child(uiRoot, "ReleaseBuilderScenario").AddComponent<UIReleaseBuilderScenario>();
            SetField(releaseBuilder, "payWithCrystalsScenario", payWithCrystals);
            SetField(Child(uiRoot, "UpgradeBuildingScenario").AddComponent<UIUpgradeBuildingScenario>(), "releaseBuilderScenario", releaseBuilder);

            ShopController shop = uiRoot.GetComponentsInChildren<ShopController>(true).Single();

            // The shop's shields: an item is clicked by its name, e.g. "Shield1"; while it cools down it shows, instead of
            // its price, the container whose label shows the time left in its format.
            var items = (List<ShopItemController>)typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shop.ShieldSection);
            foreach (int id in ShieldItems)
            {
                var item = Child(shop.ShieldSection.gameObject, "Shield" + id).AddComponent<CastleShieldShopItemController>();
                item.ItemAmount = id;
                item.UpgradeContainer = Hidden<UIWidget>(item.gameObject, "UpgradeContainer");
                item.UpgradeTownHallLabel = Child(item.UpgradeContainer.gameObject, "UpgradeTownHallLabel").AddComponent<UILabel>();
                item.UpgradeTownHallLabel.text = "Again in {0}";
                SetField(item, "payWithCrystalsScenario", payWithCrystals);
                items.Add(item);
            }

            // The context panel's tavern palette and forge window with their item templates, and the one champion info
            // window they show (the tavern's champion; in the forge the upgrade with its button "ChampionInfoWindow/UpgradeButton").
            if (EditorStart) return;
            ContextUIController context = uiRoot.GetComponentsInChildren<ContextUIController>(true).Single();
            ChampionInfoWindowController championInfo = context.Tavern.ChampionInfoWindow;
            TavernPalette(context.Tavern.TavernPaletteWindow, championInfo, uiRoot);
            MagicForgeWindow(context.MagicForge.MainWindow, championInfo, uiRoot);
            context.Tavern.UIInstantChampionTrainScenario = payWithCrystals;
        }

        /// <summary>
        /// The tavern's palette: one item a champion type, cloned from its template and named for the type
        /// ("TavernPaletteWindow/Grid/Knight/_portraitButtonController" trains a knight). Its payment's scenario stands in
        /// the UI root, as the city's do, so its lack-of-gems box stays shown when the palette closes
        /// ("TavernSpendResourceScenario/spendCrystalsScenario/crystalsLackMessageBox").
        /// </summary>
        private static void TavernPalette(TavernPaletteWindow palette, ChampionInfoWindowController championInfo, GameObject uiRoot)
        {
            GameObject window = palette.gameObject;
            SetField(palette, "_paletteItemTemplate", Hidden<TavernPaletteItemController>(window, "TavernPaletteItem").gameObject);
            SetField(palette, "_grid", Child(window, "Grid").AddComponent<UIGrid>());
            SetField(palette, "_championInfoWindowController", championInfo);
            SetField(palette, "_spendResourceScenario", Child(uiRoot, "TavernSpendResourceScenario").AddComponent<UISpendResourceScenario>());
        }

        /// <summary>
        /// The magic forge's window: one item a champion type, cloned from its template in the order of the tavern's
        /// types ("MainWindow/Grid/MagicForgeItem(Clone)/_mainButtonController#1" shows the first one's upgrade). Its
        /// payment's scenario stands in the UI root, as the tavern's ("MagicForgeSpendResourceScenario/...").
        /// </summary>
        private static void MagicForgeWindow(MagicForgeWindowController forge, ChampionInfoWindowController championInfo, GameObject uiRoot)
        {
            GameObject window = forge.gameObject;
            SetField(forge, "_itemTemplate", Hidden<MagicForgeItemController>(window, "MagicForgeItem").gameObject);
            SetField(forge, "_grid", Child(window, "Grid").AddComponent<UIGrid>());
            SetField(forge, "_itemsAmount", 2);
            SetField(forge, "_championInfoWindow", championInfo);
            SetField(forge, "_spendResourceScenario", Child(uiRoot, "MagicForgeSpendResourceScenario").AddComponent<UISpendResourceScenario>());
        }
    }
}

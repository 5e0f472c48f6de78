// The host (not the engine): the main level's objects for the gems, champions and shield jobs (speed up with gems, the
// tavern and the magic forge, the castle shield) as the scene would hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.UI.ContextUI.SubControllers;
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

            // The context panel's tavern and forge parts, each named for its building; what the code finds on them is as
            // the placeholders hold it (e.g. "TavernContextUI/FunctionalButtonController" opens the palette).
            ContextUIController context = uiRoot.GetComponentsInChildren<ContextUIController>(true).Single();
            GameObject panel = context.gameObject;
            // One champion info window over both: the tavern's champion, and in the forge the upgrade with its button
            // ("ChampionInfoWindow/UpgradeButton").
            var championInfo = Hidden(uiRoot, "ChampionInfoWindow").AddComponent<ChampionInfoWindowController>();
            context.Tavern = new ContextUIController.TavernControls
            {
                NormalContextUI = Hidden(panel, "TavernContextUI").AddComponent<BoostableContextUIController>(),
                BoostedContextUI = Hidden(panel, "TavernBoostedContextUI").AddComponent<BoostableContextUIController>(),
                TrainNormalContextUI = Hidden(panel, "TavernTrainContextUI").AddComponent<TavernTrainUIController>(),
                TrainBoostContextUI = Hidden(panel, "TavernTrainBoostedContextUI").AddComponent<TavernTrainUIController>(),
                ChampionInfoWindow = championInfo,
                TavernPaletteWindow = TavernPalette(uiRoot, championInfo),
                UIInstantChampionTrainScenario = payWithCrystals
            };
            context.MagicForge = new ContextUIController.MagicForgeControls
            {
                StallContextUI = Hidden(panel, "MagicForgeContextUI").AddComponent<FunctionalContextUIController>(),
                ProgressContextUI = Hidden(panel, "MagicForgeProgressContextUI").AddComponent<ProgressContextUIController>(),
                MainWindow = MagicForgeWindow(uiRoot, championInfo)
            };

            // The shop's shields: an item is clicked by its name, e.g. "Shield1".
            ShopController shop = uiRoot.GetComponentsInChildren<ShopController>(true).Single();
            var items = (List<ShopItemController>)typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shop.ShieldSection);
            foreach (int id in ShieldItems)
            {
                var item = Child(shop.ShieldSection.gameObject, "Shield" + id).AddComponent<CastleShieldShopItemController>();
                item.ItemAmount = id;
                SetField(item, "payWithCrystalsScenario", payWithCrystals);
                items.Add(item);
            }
        }

        private static GameObject Hidden(GameObject parent, string name)
        {
            GameObject go = Child(parent, name);
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// The tavern's palette window (closed until a tavern opens it): one item a champion type, cloned from its
        /// template and named for the type; "Knight/_portraitButtonController" trains that champion.
        /// </summary>
        private static TavernPaletteWindow TavernPalette(GameObject uiRoot, ChampionInfoWindowController championInfo)
        {
            GameObject window = Hidden(uiRoot, "TavernPalette");
            var palette = window.AddComponent<TavernPaletteWindow>();
            SetField(palette, "_paletteItemTemplate", Hidden(window, "TavernPaletteItem").AddComponent<TavernPaletteItemController>().gameObject);
            SetField(palette, "_grid", Child(window, "Grid").AddComponent<UIGrid>());
            SetField(palette, "_championInfoWindowController", championInfo);
            return palette;
        }

        /// <summary>
        /// The magic forge's window (closed until a forge opens it): one item a champion type, cloned from its template
        /// in the order of the tavern's types ("MagicForgeItem(Clone)/_mainButtonController#1" shows the first one's
        /// upgrade, whose button starts it).
        /// </summary>
        private static MagicForgeWindowController MagicForgeWindow(GameObject uiRoot, ChampionInfoWindowController championInfo)
        {
            GameObject window = Hidden(uiRoot, "MagicForgeWindow");
            var forge = window.AddComponent<MagicForgeWindowController>();
            SetField(forge, "_itemTemplate", Hidden(window, "MagicForgeItem").AddComponent<MagicForgeItemController>().gameObject);
            SetField(forge, "_grid", Child(window, "Grid").AddComponent<UIGrid>());
            SetField(forge, "_championInfoWindow", championInfo);
            SetField(forge, "_itemsAmount", 2);
            return forge;
        }
    }
}

// The host (not the engine): the main level's objects for the gems, champions and shield jobs (speed up with gems, the
// tavern and the magic forge, the castle shield) as the scene would hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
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
    }
}

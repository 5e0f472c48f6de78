// The host (not the engine): the main level's objects for the city jobs (build, edit, upgrade, collect, boost) as the
// scene would hold them - the shop with its sections' items, the button that opens it and the context panel.
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.UI.ContextUI;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>The economy section's buildings and the defence section's roads and traps, by catalog title.</summary>
        private static readonly string[] EconomyItems = { "GoldMine", "ManaMine", "GoldStorage", "ManaStorage", "Tavern", "MagicForge" };
        private static readonly string[] RoadItems = { "RoadStraight", "RoadTurn", "RoadThreeWayCross" };
        private static readonly string[] TrapItems = { "Ballista", "HiddenSpikes" };

        static partial void BuildCityObjects(GameObject uiRoot)
        {
            // The shop window starts closed (it wakes when first opened, after log-in); it opens and closes itself
            // (uiObject). An item is clicked by its name, e.g. "GoldMineItem".
            GameObject shopWindow = Child(uiRoot, "Shop");
            shopWindow.SetActive(false);
            var shop = shopWindow.AddComponent<ShopController>();
            shop.uiObject = shopWindow;
            shop.CrystalSection = Section(shopWindow, "CrystalSection");
            shop.EconomySection = Section(shopWindow, "EconomySection");
            foreach (string item in EconomyItems) Item<BuildingShopItemController>(shop.EconomySection, item);
            shop.DefenceSection = Section(shopWindow, "DefenceSection");
            foreach (string item in RoadItems) Item<TileShopItemController>(shop.DefenceSection, item);
            foreach (string item in TrapItems) Item<TrapShopItemController>(shop.DefenceSection, item);
            shop.ShieldSection = Section(shopWindow, "ShieldSection");

            // The castle screen's shop button opens the economy section; the defence one is a tab away.
            GameObject shopButton = Child(uiRoot, "ShopButton");
            shopButton.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => shop.OpenEconomySection()));
            GameObject defenceButton = Child(uiRoot, "ShopDefenceButton");
            defenceButton.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => shop.OpenDefenceSection()));

            // The panel over a selected building: Upgrade, Boost, Collect, Train, Instant and Cancel buttons.
            Child(uiRoot, "ContextUI").AddComponent<ContextUIController>();
        }

        private static ShopSection Section(GameObject shop, string name)
        {
            var section = Child(shop, name).AddComponent<ShopSection>();
            typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(section, new List<ShopItemController>());
            return section;
        }

        private static void Item<T>(ShopSection section, string title) where T : ShopItemController
        {
            var item = Child(section.gameObject, title + "Item").AddComponent<T>();
            item.Item = title;
            ((List<ShopItemController>)typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(section)).Add(item);
        }
    }
}

// The host (not the engine): the main level's objects for the city jobs (build, edit, upgrade, collect, boost) as the
// scene would hold them - the shop with its sections' items, the button that opens it and the context panel.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.CustomToggleControllers;
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers.Mines;
using Assets.Scripts.UIScreens.Builder.Shop;
using Assets.Scripts.UIScreens.Info;
using SollaRix.Client.UI;
using SollaRix.Client.UI.ContextUI;
using SollaRix.Client.UI.ContextUI.SubControllers;
using SollaRix.Client.UIScreens.Builder;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        /// <summary>
        /// The economy section's buildings and the defence section's roads and traps: the item's object name and the
        /// first level's catalog title.
        /// </summary>
        private static readonly string[,] EconomyItems =
        {
            { "GoldMineItem", "GoldMineTier1Building" }, { "ManaMineItem", "ManaMineTier1Building" }, { "GoldStorageItem", "GoldStorageTier1Building" },
            { "ManaStorageItem", "ManaStorageTier1Building" }, { "TavernItem", "TavernTier1Building" }, { "MagicForgeItem", "MagicForgeTier1Building" },
            { "BuildersHutItem", "BuildersHutTier1Building" }
        };
        private static readonly string[,] RoadItems = { { "RoadStraightItem", "RoadTier1TileB" }, { "RoadTurnItem", "RoadTier1TileL" }, { "RoadThreeWayItem", "RoadTier1TileT" } };
        private static readonly string[,] TrapItems = { { "BallistaItem", "BallistaTier1Trap" }, { "HiddenSpikesItem", "HiddenSpikesTier1Trap" } };

        static partial void BuildCityObjects(GameObject uiRoot)
        {
            // The shop window starts closed (it wakes when first opened, after log-in); it opens and closes itself
            // (uiObject) and its remove button gives back the builder of a piece taken back. An item is clicked by its
            // name, e.g. "GoldMineItem". The crystal section: start/Scenes.Services.cs.
            GameObject shopWindow = Child(uiRoot, "Shop");
            shopWindow.SetActive(false);
            var shop = shopWindow.AddComponent<ShopController>();
            shop.uiObject = shopWindow;
            shop.TileUIController = uiRoot.GetComponentInChildren<TileUIController>();
            shop.SectionActivator = shopWindow.AddComponent<TabActivator>();
            shop.SectionActivator.TabItems = new TabItem[0];
            shop.EconomySection = Section(shopWindow, "EconomySection");
            Items<BuildingShopItemController>(shop.EconomySection, EconomyItems);
            shop.DefenceSection = Section(shopWindow, "DefenceSection");
            Items<TileShopItemController>(shop.DefenceSection, RoadItems);
            Items<TrapShopItemController>(shop.DefenceSection, TrapItems);
            shop.ShieldSection = Section(shopWindow, "ShieldSection");
            ShopTab(shop, "EconomyTab", shop.EconomySection);
            ShopTab(shop, "DefenceTab", shop.DefenceSection);
            ShopTab(shop, "ShieldTab", shop.ShieldSection);

            // The castle screen's shop button opens the economy section; the defence section is a tab away.
            var castleScreen = uiRoot.GetComponentInChildren<PlayerCastleScreen>();
            castleScreen.Controls.ShopButtonGameObject = Child(castleScreen.gameObject, "ShopButton");
            castleScreen.Controls.ShopButtonGameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => shop.OpenEconomySection()));

            // The panel over a selected building: one sub-panel a kind of building (Upgrade, Boost, Collect, Train,
            // Instant and Cancel buttons), each hidden until its logic shows it; the message boxes show their Panel. The
            // editor start's scene has none (the editor's screen shows no context panel).
            if (EditorStart) return;
            GameObject contextUI = Child(uiRoot, "ContextUI");
            var context = contextUI.AddComponent<ContextUIController>();
            context.Basic = Hidden<CommonContextUIController>(contextUI, "Basic");
            GameObject instant = Child(contextUI, "Instant");
            context.Instant = new ContextUIController.InstantControls
            {
                ContextUI = Hidden<InstantContextUIComponent>(instant, "ContextUI"),
                CancelUpgradeMessageBox = MessageBox<UIMessageBoxController>(instant, "CancelUpgradeMessageBox")
            };
            GameObject mines = Child(contextUI, "Mines");
            context.Mines = new ContextUIController.MineControls
            {
                BasicContextUI = Hidden<MineContextUIController>(mines, "BasicContextUI"),
                NormalContextUI = Hidden<MineBoostableContextUIController>(mines, "NormalContextUI"),
                BoostedContextUI = Hidden<MineBoostableContextUIController>(mines, "BoostedContextUI"),
                BoostMessageBox = MessageBox<UIMaskedMessageBoxController>(mines, "BoostMessageBox"),
                CrystalsMessageBox = MessageBox<UIMaskedMessageBoxController>(mines, "CrystalsMessageBox"),
                DiscardBoostMessageBox = MessageBox<UIMessageBoxController>(mines, "DiscardBoostMessageBox")
            };
            GameObject tavern = Child(contextUI, "Tavern");
            context.Tavern = new ContextUIController.TavernControls
            {
                NormalContextUI = Hidden<BoostableContextUIController>(tavern, "NormalContextUI"),
                BoostedContextUI = Hidden<BoostableContextUIController>(tavern, "BoostedContextUI"),
                TrainNormalContextUI = Hidden<TavernTrainUIController>(tavern, "TrainNormalContextUI"),
                TrainBoostContextUI = Hidden<TavernTrainUIController>(tavern, "TrainBoostContextUI"),
                ChampionInfoWindow = Hidden<ChampionInfoWindowController>(tavern, "ChampionInfoWindow"),
                TavernPaletteWindow = Hidden<TavernPaletteWindow>(tavern, "TavernPaletteWindow"),
                CrystalsMessageBox = MessageBox<UIMaskedMessageBoxController>(tavern, "CrystalsMessageBox"),
                BoostMessageBox = MessageBox<UIMaskedMessageBoxController>(tavern, "BoostMessageBox"),
                DiscardBoostMessageBox = MessageBox<UIMessageBoxController>(tavern, "DiscardBoostMessageBox"),
                InstantTrainMessageBox = MessageBox<UIMaskedMessageBoxController>(tavern, "InstantTrainMessageBox"),
                DiscardCharacterPreparationMessageBox = MessageBox<UIMessageBoxController>(tavern, "DiscardCharacterPreparationMessageBox")
            };
            GameObject forge = Child(contextUI, "MagicForge");
            context.MagicForge = new ContextUIController.MagicForgeControls
            {
                StallContextUI = Hidden<FunctionalContextUIController>(forge, "StallContextUI"),
                ProgressContextUI = Hidden<ProgressContextUIController>(forge, "ProgressContextUI"),
                MainWindow = Hidden<MagicForgeWindowController>(forge, "MainWindow"),
                MissingCrystalsMessageBox = MessageBox<UIMaskedMessageBoxController>(forge, "MissingCrystalsMessageBox"),
                ConfirmCrystalsMessageBox = MessageBox<UIMaskedMessageBoxController>(forge, "ConfirmCrystalsMessageBox"),
                CancelCharacterUpgradeMessageBox = MessageBox<UIMessageBoxController>(forge, "CancelCharacterUpgradeMessageBox")
            };
            context.BuildersHut = new ContextUIController.BuildersHutControls { Container = Hidden<UIWidget>(contextUI, "BuildersHut") };
            context.EditMode = new ContextUIController.EditModeControls { Container = Hidden<UIWidget>(contextUI, "EditMode") };

            // The info window (GameUI's, shown by itself): its upgrade block holds the upgrade button, so the button hides
            // with the block when the town hall allows the building no higher level (InfoWindowsController.ShowUpgrade).
            GameObject infoWindows = Child(uiRoot, "_infoWindowsController");
            infoWindows.SetActive(false);
            GameObject upgradeBlock = Child(infoWindows, "UpgradeControlsContainer");
            SetField(infoWindows.AddComponent<InfoWindowsController>(), "_controls", new InfoWindowControls
            {
                UpgradeControls = new CommonUpgradeControls
                {
                    UpgradeControlsContainer = upgradeBlock.AddComponent<UIWidget>(),
                    UpgardeButton = Child(upgradeBlock, "UpgardeButton").AddComponent<UIButtonController>()
                }
            });
        }

        private static T Hidden<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = Child(parent, name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        private static T MessageBox<T>(GameObject parent, string name) where T : UIMessageBoxController
        {
            var box = Child(parent, name).AddComponent<T>();
            box.Panel = Hidden<UIPanel>(box.gameObject, "Panel");
            return box;
        }

        private static ShopSection Section(GameObject shop, string name)
        {
            var section = Child(shop, name).AddComponent<ShopSection>();
            typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(section, new List<ShopItemController>());
            return section;
        }

        /// <summary>
        /// A tab of the shop's section switcher: the tabs are one group (one is on), and a tab that is on shows its
        /// section, which is hidden until then.
        /// </summary>
        private static void ShopTab(ShopController shop, string name, ShopSection section)
        {
            var tab = Child(shop.gameObject, name).AddComponent<UIToggle>();
            tab.group = 2;
            tab.onChange.Add(new EventDelegate(() => section.gameObject.SetActive(tab.value)));
            tab.onChange.Add(new EventDelegate(() => shop.SectionActivator.OnToggleValueChanged(tab)));
            section.gameObject.SetActive(false);
            shop.SectionActivator.TabItems = shop.SectionActivator.TabItems.Concat(new[] { new TabItem { AssociatedObject = section.gameObject, Toggle = tab } }).ToArray();
        }

        private static void Items<T>(ShopSection section, string[,] items) where T : ShopItemController
        {
            var list = (List<ShopItemController>)typeof(ShopSection).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(section);
            for (int i = 0; i < items.GetLength(0); i++)
            {
                var item = Child(section.gameObject, items[i, 0]).AddComponent<T>();
                item.Item = items[i, 1];
                list.Add(item);
            }
        }
    }
}

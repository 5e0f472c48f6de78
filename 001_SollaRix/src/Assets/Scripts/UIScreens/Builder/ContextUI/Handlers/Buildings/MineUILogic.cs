/*
 * Drives the context menu for placed mana mines and gold mines. CanHandle accepts a tile only when
 * it has a catalog entry, the edit controller does not report it as new, and its type is one of
 * those two. Handle picks one of three shared controllers: a basic one below level 4, and at
 * higher levels a boosted or normal boostable one, depending on whether production is boosted. The
 * boosted controller gets an activity that refreshes the remaining boost time. The buttons lead to
 * harvesting, upgrading (with a discard-boost prompt while boosted), and a gem-paid boost or a
 * buy-gems prompt. Cancel clears all three controllers and stops the activity.
 */
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers.Mines;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.Boost;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Buildings.Resources.Storage;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI;
using SollaRix.Client.UI.ContextUI.Handlers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using System;
using System.Globalization;
using UnityEngine;
using SollaRix.Services.Enums;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Analytics;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings {
    public sealed class MineUILogic : ContextUILogic
    {
        /// <summary>
        /// Only set for the boosted controller. Handle stops any previous activity before replacing
        /// it, so two refreshers never run at once, and Cancel stops it and clears it.
        /// </summary>
        IGameLogicActivity _currentActivity;

        public override bool CanHandle(TileComponent tileComponent)
        {
            // A null tile is rejected before the catalog lookup would dereference it.
            if (tileComponent == null)
            {
                return false;
            }

            TbCatalogItemContainer item = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);

            if (item == null)
            {
                Debug.LogError("CatalogItem not found for " + tileComponent.Type, tileComponent);
                return false;
            }

            // A building that the edit controller still reports as new gets no mine menu, even if
            // it is a mine.
            bool isNew = EditController.Instance.IsNew(tileComponent);

            if (isNew)
            {
                return false;
            }

            bool isMine = item.TowerBuildingType == TbTypes.ManaMine;

            bool isResourceCollector = item.TowerBuildingType == TbTypes.GoldMine;

            return isMine || isResourceCollector;
        }


        public override void Handle()
        {
            // Without a production component there is nothing to harvest or boost, so the error is
            // logged and no controller is shown.
            ResourceProductionBuildingComponent productionBuildingComponent =
                ResourceProductionManager.Instance.GetProductionBuildingComponent(TileComponent);

            if (productionBuildingComponent == null)
            {
                Debug.LogError(
                    "ResourceProductionBuildingComponent not found for " + TileComponent.Type, TileComponent);
                return;
            }

            TbCatalogItemContainer item = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);

            if (item == null)
            {
                Debug.LogError("CatalogItem Bnot found for " + TileComponent.Type, TileComponent);
                return;
            }

            // Levels below 4 get the basic controller, which has no boost: level 3 uses
            // BasicContextUI, while level 4 and above go on to the boostable controllers.
            if (item.Level < 4)
            {
                MineContextUIController ui = Controller.Mines.BasicContextUI;

                ui.gameObject.SetActive(true);
                ui.InfoClick += OnInfoClick;
                ui.UpgradeClick += OnUpgradeClick;
                ui.CollectAllClick += OnCollectAllClick;
                // Collect All is enabled only when storage for this resource has free capacity; a
                // free capacity of 0 disables it.
                ui.CollectAllEnabled = resources.GetFreeCapacity(item.ResourceType) > 0;
                ui.ShowCollectAllButton(item.ResourceType);
                return;
            }

            MineBoostableContextUIController ui1;

            // While boosted, the boost button is disabled. The remaining time is written once at
            // once, so the label is filled before the activity's first update.
            if (productionBuildingComponent.IsBoosted)
            {
                ui1 = Controller.Mines.BoostedContextUI;
                ui1.BoostButtonController.Enabled = false;
                OnUpdateBoostRemainsText(ui1);
                // Stops an activity left from an earlier Handle before replacing the reference,
                // which would otherwise be lost while still running.
                if( _currentActivity != null )
                {
                    GameLogic.Instance.StopActivity(_currentActivity);
                }

                _currentActivity = new RelayActivity<MineBoostableContextUIController>(ui1)
                {
                    Update = OnUpdateBoostRemainsText

                };

                GameLogic.Instance.StartActivity(_currentActivity);
            }
            else
            {
                // The normal controller shows the boost offer. The price is formatted with the
                // invariant culture, so it does not depend on the device locale.
                ui1 = Controller.Mines.NormalContextUI;
                ui1.BoostPrice = item.BoostPrice.ToString(CultureInfo.InvariantCulture);
                ui1.BoostTime = item.BoostTime.ToUIString();
            }

            ui1.gameObject.SetActive(true);
            ui1.InfoClick += OnInfoClick;
            ui1.UpgradeClick += OnUpgradeClick;
            ui1.CollectAllClick += OnCollectAllClick;
            ui1.BoostClick += OnBoostClick;
            ui1.ShowCollectAllButton(item.ResourceType);
        }


        /// <summary>
        /// Cancel does not record which controller Handle chose, so it clears all three.
        /// CancelBoostable also runs CancelBasic, so every controller gets the base cleanup.
        /// </summary>
        public override void Cancel()
        {
            ContextUIController.MineControls controller = Controller.Mines;
            CancelBasic(controller.BasicContextUI);
            CancelBoostable(controller.NormalContextUI);
            CancelBoostable(controller.BoostedContextUI);
            if( _currentActivity != null)
            {
                GameLogic.Instance.StopActivity(_currentActivity);
                _currentActivity = null;
            }
        }


        /// <summary>
        /// A null boost avatar, such as after the boost has ended, leaves the text empty instead of
        /// throwing.
        /// </summary>
        void OnUpdateBoostRemainsText(MineBoostableContextUIController controller)
        {
            BoostEffectAvatar boostAvatar = BoostManager.Instance.GetAvatar(TileComponent.Id);

            string timeText = boostAvatar != null ? boostAvatar.TimeRemains.ToUIString() : string.Empty;

            controller.BoostRemains = timeText ;
        }


        /// <summary>
        /// The production component is looked up again at click time, with the same
        /// missing-component handling as Handle.
        /// </summary>
        void OnCollectAllClick()
        {
            ResourceProductionBuildingComponent productionBuildingComponent =
                ResourceProductionManager.Instance.GetProductionBuildingComponent(TileComponent);

            if (productionBuildingComponent == null)
            {
                Debug.LogError(
                    "ResourceProductionBuildingComponent not found for " + TileComponent.Type, TileComponent);
                return;
            }

            ResourceStorageManager.Instance.Harvest(productionBuildingComponent);
        }


        void OnUpgradeClick()
        {
            // While the building is boosted, upgrading first asks to discard the boost, and
            // Upgrade runs only if the player accepts.
            if (BoostManager.Instance.IsBoosted(TileComponent.Id))
            {
                UIMessageBoxController messageBox = Controller.Mines.DiscardBoostMessageBox;

                Controller.Mines.DiscardBoostMessageBoxSettings.ApplyTo(messageBox);

                messageBox.Accepted += DiscardBoostMessageBoxOnAccepted;
                messageBox.Closed += DiscardBooxtMessageBoxOnClosed;
                messageBox.Show();

                return;
            }

            Upgrade();
        }


        void DiscardBooxtMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= DiscardBoostMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= DiscardBooxtMessageBoxOnClosed;
            uiMessageBoxController.Hide();
        }


        /// <summary>
        /// Upgrades first, then detaches the handlers and hides the box through the Closed handler.
        /// </summary>
        void DiscardBoostMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Upgrade();
            DiscardBooxtMessageBoxOnClosed(uiMessageBoxController);
        }


        void OnInfoClick()
        {
            InfoWindow.ShowInfo(TileComponent);
        }


        /// <summary>
        /// Boosting costs item.BoostPrice gems. With enough gems, a confirmation with the resource,
        /// duration and price is shown; otherwise a prompt shows how many gems are missing.
        /// </summary>
        void OnBoostClick()
        {
            TbCatalogItemContainer item = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);

            if (item == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.Type, TileComponent);
                return;
            }

            const ResourceTypes crystals = ResourceTypes.Gems;

            if (resources.CanDiscard(crystals, item.BoostPrice))
            {
                UIMaskedMessageBoxController messageBox = Controller.Mines.BoostMessageBox;

                messageBox.ApplySettings(Controller.Mines.BoostMessageBoxSettings);

                // Gold maps to "gold" and every other resource type to "elixir", so a mana mine's
                // message reads "elixir".
                messageBox.SetMessageMaskValue("%RESOURCE", item.ResourceType == ResourceTypes.Gold ? "gold" : "elixir");
                messageBox.SetMessageMaskValue("%TIME", item.BoostTime.ToUIString());
                // Runs after both masks are set, so the formatted text contains the resource and
                // the time.
                messageBox.FormatMessageText();

                messageBox.AcceptButtonController.Text = item.BoostPrice.ToString(CultureInfo.InvariantCulture);
                messageBox.Accepted += BoostMessageBoxOnAccepted;
                messageBox.Closed += BoostMessageBoxOnClosed;

                messageBox.Show();

                return;
            }

            // This is the shortfall shown to the player: a price of 30 with a balance of 12 gives
            // 18 in %QUANTITY.
            int diff = item.BoostPrice - resources.Get(crystals);
            UIMaskedMessageBoxController uiMaskedMessageBoxController = Controller.Mines.CrystalsMessageBox;

            uiMaskedMessageBoxController.Accepted += CrystalsMessageBoxOnAccepted;
            uiMaskedMessageBoxController.Closed += CrystalsMessageBoxOnClosed;
            uiMaskedMessageBoxController.SetMessageMaskValue("%QUANTITY", diff.ToString(CultureInfo.InvariantCulture));
            uiMaskedMessageBoxController.Show();
        }


        /// <summary>
        /// Only detaches the handlers. Hiding is done in CrystalsMessageBoxOnAccepted before it
        /// calls this method.
        /// </summary>
        void CrystalsMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= CrystalsMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= CrystalsMessageBoxOnClosed;
        }


        void CrystalsMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Controller.Shop.OpenTreasureSection(false);

            uiMessageBoxController.Hide();

            CrystalsMessageBoxOnClosed(uiMessageBoxController);
        }


        /// <summary>
        /// Applies the boost, closes the dialog, then asks the controller to refresh its logic
        /// after the boost has been applied.
        /// </summary>
        void BoostMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Boost();

            BoostMessageBoxOnClosed(uiMessageBoxController);
            Controller.RefreshLogic();
        }


        /// <summary>
        /// Hides the box and removes both handlers; the Accepted handler also comes through here,
        /// so both exits leave the shared box clean.
        /// </summary>
        void BoostMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Hide();
            uiMessageBoxController.Accepted -= BoostMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= BoostMessageBoxOnClosed;
        }


        /// <summary>
        /// Besides deactivating the controller and removing its three click handlers, this hides
        /// the collect buttons shown through ShowCollectAllButton in Handle.
        /// </summary>
        void CancelBasic(MineContextUIController controller)
        {
            controller.gameObject.SetActive(false);
            controller.InfoClick -= OnInfoClick;
            controller.UpgradeClick -= OnUpgradeClick;
            controller.CollectAllClick -= OnCollectAllClick;
            controller.HideCollectAllButtons();
        }


        /// <summary>
        /// A boostable controller is also a basic controller, so the base cleanup runs first and
        /// then the boost handler is removed.
        /// </summary>
        void CancelBoostable(MineBoostableContextUIController controller)
        {
            CancelBasic(controller);
            controller.BoostClick -= OnBoostClick;
        }
    }
}

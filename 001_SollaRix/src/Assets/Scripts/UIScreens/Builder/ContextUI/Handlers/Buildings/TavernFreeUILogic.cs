/*
 * Drives the context panel for a selected tavern tile. CanHandle accepts any tile whose catalog
 * entry is a tavern. Handle shows the boosted panel if a boost avatar exists for the tile, and the
 * normal panel otherwise. Cancel hides both panels and removes the click handlers that Handle
 * added, so the two calls must be paired. Clicks lead to the tavern palette or champion info
 * window, to a boost confirmation or a gems-shortfall dialog, or to an upgrade that may first ask
 * to discard an active boost.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using SollaRix.Client;
using SollaRix.Client.Analytics;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Boost;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Client.UI.ContextUI.SubControllers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using IGameLogicActivity = SollaRix.Client.IGameLogicActivity;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    public sealed class TavernFreeUILogic : ContextUILogic
    {
        /// <summary>
        /// Relay that refreshes the boost countdown text on each update while the boosted panel is
        /// shown. Handle replaces it and Cancel clears it.
        /// </summary>
        private IGameLogicActivity _currentActivity;

        public TavernFreeUILogic()
        {

        }

        /// <summary>
        /// Matches on catalog type alone, so every tavern tile qualifies, including one that is
        /// training a champion. A missing catalog entry is logged and the tile is rejected.
        /// </summary>
        public override bool CanHandle(TileComponent tileComponent)
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + tileComponent.CatalogId, tileComponent);
                return false;
            }
            return catalogItem.TowerBuildingType == TbTypes.Tavern;
        }

        public override void Handle()
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.CatalogId, TileComponent);
                return;
            }
            // A boost avatar for this tile id selects the boosted panel with its countdown.
            // Without one, the normal panel offers upgrade and boost.
            var boostEffect = BoostManager.Instance.GetAvatar(TileComponent.Id);
            if (boostEffect != null)
            {
                var boostInfo = BoostProcessScenario.Instance.GetBoostInfo(TileComponent.Id);
                var boostableContextUiController = Controller.Tavern.BoostedContextUI;
                boostableContextUiController.gameObject.SetActive(true);
                boostableContextUiController.InfoClick += OnInfoClick;
                // No upgrade is offered while boosted, and UpgradeClick is not subscribed on this
                // panel.
                boostableContextUiController.UpgradeButtonController.Enabled = false;
                // The functional button opens the tavern only after construction has finished.
                boostableContextUiController.FunctionalButtonController.Enabled =
                    BuildingsManager.Instance.IsBuildFinished(TileComponent);
                boostableContextUiController.FunctionalClick += OnFunctionalClick;
                // The text stays empty when BoostProcessScenario has no boost info for the tile.
                boostableContextUiController.BoostRemains =
                    boostInfo != null ? boostInfo.RamainsTime.ToUIString() : string.Empty;
                _currentActivity.StopExecution();
                // The relay hands the boosted controller to OnUpdateBoostRemainsText on every
                // update, so the remaining time keeps ticking while the panel is open.
                _currentActivity = new RelayActivity<BoostableContextUIController>(boostableContextUiController)
                                        {
                                            Update = OnUpdateBoostRemainsText
                                        };
                _currentActivity.StartExecution();
            } else
            {
                var boostableContextUiController1 = Controller.Tavern.NormalContextUI;
                boostableContextUiController1.gameObject.SetActive(true);
                boostableContextUiController1.InfoClick += OnInfoClick;
                boostableContextUiController1.UpgradeClick += OnUpgradeClick;
                boostableContextUiController1.BoostClick += OnBoostClick;
                boostableContextUiController1.FunctionalButtonController.Enabled = BuildingsManager.Instance.IsBuildFinished(TileComponent);
                boostableContextUiController1.FunctionalClick += OnFunctionalClick;

                // Invariant culture formats the price digits the same in every locale; a price of
                // 25 always shows as "25".
                boostableContextUiController1.BoostPrice = catalogItem.BoostPrice.ToString(CultureInfo.InvariantCulture);
                boostableContextUiController1.BoostTime = catalogItem.BoostTime.ToUIString();
            }
        }


        /// <summary>
        /// Both panels are cleaned up no matter which one Handle showed. Removing a handler that
        /// was never added leaves a C# event unchanged.
        /// </summary>
        public override void Cancel()
        {
            Cancel(Controller.Tavern.NormalContextUI);
            Cancel(Controller.Tavern.BoostedContextUI);
            _currentActivity.StopExecution();
            _currentActivity = null;
        }

        /// <summary>
        /// Hides the panel and removes all four click handlers. This includes UpgradeClick and
        /// BoostClick, which the boosted panel never received.
        /// </summary>
        private void Cancel(UltimateContextUIController controller)
        {
            controller.gameObject.SetActive(false);
            controller.InfoClick -= OnInfoClick;
            controller.UpgradeClick -= OnUpgradeClick;
            controller.BoostClick -= OnBoostClick;
            controller.FunctionalClick -= OnFunctionalClick;
        }

        /// <summary>
        /// Reads the live boost avatar rather than the BoostProcessScenario info used in Handle.
        /// Once the avatar is gone, the text becomes empty.
        /// </summary>
        private void OnUpdateBoostRemainsText(BoostableContextUIController contextUI)
        {
            var boostEffect = BoostManager.Instance.GetAvatar(TileComponent.Id);
            contextUI.BoostRemains = boostEffect != null ? boostEffect.TimeRemains.ToUIString() : string.Empty;
        }

        /// <summary>
        /// Opens the champion info window while a character is being prepared, and the tavern
        /// palette otherwise. If the tavern avatar or the champion container is missing, the error
        /// is logged and nothing opens.
        /// </summary>
        private void OnFunctionalClick()
        {
            var tavern = TavernsManager.Instance.GetAvatar(TileComponent.Id);
            if (tavern == null)
            {
                Debug.LogError(string.Format("Tavern avatar not found for tavern {0}", TileComponent.Id), TileComponent);
                return;
            }
            if (tavern.IsPreparingCharacter)
            {
                var chmpionContainer = tavern.GetChampionContainer();
                if (chmpionContainer == null)
                {
                    Debug.LogError(string.Format("Champion container not found for tavern {0}", tavern.ClientId));
                    Debug.LogError("But tavern prepares character with id: " + tavern.ChampionId);
                    return;
                }
                Controller.Tavern.ChampionInfoWindow.ShowInfo(tavern);
            } else
            {
                Controller.Tavern.TavernPaletteWindow.Show(tavern);
            }
        }

        private void OnBoostClick()
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.Type, TileComponent);
                return;
            }
            // Boosting is paid in gems. CanDiscard checks the held amount against the catalog
            // boost price before the confirmation is offered.
            var resourceType = global::SollaRix.Services.Enums.ResourceTypes.Gems;
            if (resources.CanDiscard(resourceType, catalogItem.BoostPrice))
            {
                var boostMessageBox = Controller.Tavern.BoostMessageBox;
                Controller.Tavern.BoostMessageBoxSettings.ApplyTo(boostMessageBox);
                boostMessageBox.Accepted += BoostMessgeBoxOnAccepted;
                boostMessageBox.Closed += BoostMessgeBoxOnClosed;
                boostMessageBox.SetMessageMaskValue("%TIME", catalogItem.BoostTime.ToUIString());
                boostMessageBox.AcceptButtonController.Text = catalogItem.BoostPrice.ToString(CultureInfo.InvariantCulture);
                boostMessageBox.Show();
            } else
            {
                // The shortfall goes into the dialog title. For example, a price of 30 with 12
                // gems held gives 18.
                var count = catalogItem.BoostPrice - resources.Get(resourceType);
                var crystalsMessageBox = Controller.Tavern.CrystalsMessageBox;
                crystalsMessageBox.Accepted += CrystalsMessageBoxOnAccepted;
                crystalsMessageBox.Closed += CrystalsMessageBoxOnClosed;
                crystalsMessageBox.SetTitleMaskValue("%QUANTITY", count.ToString(CultureInfo.InvariantCulture));
                crystalsMessageBox.Show();
            }
        }

        /// <summary>
        /// Only removes the handlers. On the accept path, the dialog has already been hidden before
        /// this runs.
        /// </summary>
        private void CrystalsMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= CrystalsMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= CrystalsMessageBoxOnClosed;
        }

        /// <summary>
        /// Opens the shop's treasure section so the player can get gems, then hides the dialog and
        /// removes its handlers through the close handler.
        /// </summary>
        private void CrystalsMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Controller.Shop.OpenTreasureSection(false);
            uiMessageBoxController.Hide();
            CrystalsMessageBoxOnClosed(uiMessageBoxController);
        }

        /// <summary>
        /// Hides the dialog and removes both handlers, so showing the shared dialog again later
        /// does not call this logic twice.
        /// </summary>
        private void BoostMessgeBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Hide();
            uiMessageBoxController.Accepted -= BoostMessgeBoxOnAccepted;
            uiMessageBoxController.Closed -= BoostMessgeBoxOnClosed;
        }

        /// <summary>
        /// Boost runs first, then the dialog is hidden and its handlers are removed.
        /// </summary>
        private void BoostMessgeBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Boost();
            BoostMessgeBoxOnClosed(uiMessageBoxController);
        }

        private void OnUpgradeClick()
        {
            // Upgrading a boosted tavern first asks the player to discard the boost, and Upgrade
            // runs only on acceptance. An unboosted tavern upgrades at once.
            if (BoostManager.Instance.IsBoosted(TileComponent.Id))
            {
                var discardBoostMessageBox = Controller.Tavern.DiscardBoostMessageBox;
                Controller.Tavern.DiscardBoostMessageBoxSettings.ApplyTo(discardBoostMessageBox);
                discardBoostMessageBox.Accepted += DiscardBoostMessageBoxOnAccepted;
                discardBoostMessageBox.Closed += DiscardBoostMessageBoxOnClosed;
                discardBoostMessageBox.Show();
            } else
            {
                Upgrade();
            }
        }

        /// <summary>
        /// Removes both handlers before hiding, so this instance reacts to the shared dialog only
        /// once per Show.
        /// </summary>
        private void DiscardBoostMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= DiscardBoostMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= DiscardBoostMessageBoxOnClosed;
            uiMessageBoxController.Hide();
        }

        /// <summary>
        /// Upgrade runs first, then the dialog is closed and its handlers are removed.
        /// </summary>
        private void DiscardBoostMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            Upgrade();
            DiscardBoostMessageBoxOnClosed(uiMessageBoxController);
        }

        private void OnInfoClick()
        {
            InfoWindow.ShowInfo(TileComponent);
        }


    }
}

/*
 * Drives the context panel for a tavern that is preparing a champion with time still left. Handle
 * stops any earlier relay, builds a counter that prices the remaining preparation time in gems,
 * and starts a relay. That relay refreshes the instant-finish price on every update, plus the
 * boost countdown on the boosted panel. Cancel hides both training panels, removes the click,
 * scenario and dialog handlers, and drops the relay and counter. Instant finishing goes through
 * the shared pay-with-crystals scenario, while cancelling training goes through a confirmation
 * dialog that refunds half the preparation price.
 */
using System;
using System.Collections.Generic;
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
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Client.UI.ContextUI.SubControllers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Gems;
using UnityEngine;
using IGameLogicActivity = SollaRix.Client.IGameLogicActivity;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    public sealed class TavernTrainUILogic : ContextUILogic
    {
        /// <summary>
        /// Relay for the panel currently shown. Handle stops and replaces it, and Cancel stops and
        /// nulls it.
        /// </summary>
        private IGameLogicActivity _activity;
        /// <summary>
        /// Gem-price counter shared by the relay and the instant-train scenario. It is rebuilt in
        /// each Handle and cleared in Cancel.
        /// </summary>
        private ICounter _counter;

        public TavernTrainUILogic()
        {
        }

        /// <summary>
        /// Narrower than the free-tavern check. Besides being a tavern, the tile needs a tavern
        /// avatar that is preparing a character with more than zero time remaining.
        /// </summary>
        public override bool CanHandle(TileComponent tileComponent)
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + tileComponent.Type, tileComponent);
                return false;
            }
            if (catalogItem.TowerBuildingType != TbTypes.Tavern)
                return false;

            var tavernAvatar = TavernsManager.Instance.GetAvatar(tileComponent.Id);
            if (tavernAvatar == null) return false;

            return tavernAvatar.IsPreparingCharacter && tavernAvatar.PreparationTimeRemains > TimeSpan.Zero;
        }

        public override void Handle()
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.Type, TileComponent);
                return;
            }
            // Stops the relay from an earlier Handle, so two relays never update the panels at the
            // same time.
            if (_activity != null)
            {
                _activity.StopExecution();
            }
            // One counter feeds both the displayed price and the scenario started in
            // OnInstantTrainClick, so both read the same calculation.
            _counter = new ChampionPreparationTimeInCrystalsCounter(TileComponent.Id);
            var boostEffect = BoostManager.Instance.GetAvatar(TileComponent.Id);
            // A boost avatar selects the boosted training panel, which shows the boost countdown
            // and has no boost button.
            if (boostEffect != null)
            {
                var boostInfo = BoostProcessScenario.Instance.GetBoostInfo(TileComponent.Id);
                var boostableContextUiController = Controller.Tavern.TrainBoostContextUI;
                boostableContextUiController.gameObject.SetActive(true);
                boostableContextUiController.InfoClick += OnInfoClick;
                boostableContextUiController.InstantTrainClick += OnInstantTrainClick;
                boostableContextUiController.CancelTrainClick += OnCancelTrainClick;
                boostableContextUiController.BoostRemains = boostInfo.RamainsTime.ToUIString();
                // Either relay is started at the end of Handle. Cancel stops it.
                _activity = new RelayActivity<TavernTrainUIController, ICounter>(boostableContextUiController, _counter)
                {
                    Update = UpdateTimesBoosted
                };
            } else
            {
                // The normal training panel also subscribes BoostClick and shows the catalog boost
                // price and duration.
                var boostableContextUiController = Controller.Tavern.TrainNormalContextUI;
                boostableContextUiController.gameObject.SetActive(true);
                boostableContextUiController.InfoClick += OnInfoClick;
                boostableContextUiController.InstantTrainClick += OnInstantTrainClick;
                boostableContextUiController.CancelTrainClick += OnCancelTrainClick;
                boostableContextUiController.BoostClick += OnBoostClick;

                boostableContextUiController.BoostPrice = catalogItem.BoostPrice.ToString(CultureInfo.InvariantCulture);
                boostableContextUiController.BoostTime = catalogItem.BoostTime.ToUIString();
                _activity = new RelayActivity<TavernTrainUIController, ICounter>(boostableContextUiController, _counter)
                {
                    Update = UpdateTimesNotBoosted
                };
            }
            _activity.StartExecution();
        }

        /// <summary>
        /// Cleans up both training panels whichever one was shown. The null check lets Cancel run
        /// even when Handle returned early.
        /// </summary>
        public override void Cancel()
        {
            CancelSubscriptions(Controller.Tavern.TrainNormalContextUI);
            CancelSubscriptions(Controller.Tavern.TrainBoostContextUI);
            if (_activity != null)
            {
                _activity.StopExecution();
                _activity = null;
            }
            _counter = null;
        }

        /// <summary>
        /// Count is recomputed on every call, so the displayed price falls as the preparation time
        /// runs down.
        /// </summary>
        private void UpdateTimesNotBoosted(TavernTrainUIController ui, ICounter counter)
        {
            if (counter != null)
            {
                ui.InstantPrice = counter.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Refreshes the boost countdown from the live avatar (empty once it is gone) and the
        /// instant price from the counter.
        /// </summary>
        private void UpdateTimesBoosted(TavernTrainUIController ui, ICounter counter)
        {
            var boostEffect = BoostManager.Instance.GetAvatar(TileComponent.Id);
            ui.BoostRemains = boostEffect != null ? boostEffect.TimeRemains.ToUIString() : string.Empty;
            if (counter != null)
                ui.InstantPrice = counter.Count.ToString(CultureInfo.InvariantCulture);
        }

        private void OnBoostClick()
        {
            Debug.LogError("BOOST FUNCIONALITY FOR TAVERN MAY NOT BE PROPERTLY IMPLEMENTED. BOOST REQUIRES SKIPPED.");
        }

        private void UiBoostPayWithCrystalsScenarioOnFailed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario, bool b)
        {
            UnsuscribeFromScenario(uiPayWithCrystalsScenario);
        }

        private void UiBoostPayWithCrystalsScenarioOnSucceed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario)
        {
            Boost();
        }

        /// <summary>
        /// The confirmation appears only if a tavern avatar exists for the tile.
        /// </summary>
        private void OnCancelTrainClick()
        {
            var tavern = TavernsManager.Instance.GetAvatar(TileComponent.Id);
            if (tavern != null)
            {
                var messageBox = Controller.Tavern.DiscardCharacterPreparationMessageBox;
                Controller.Tavern.DiscardCharacterPreparationMessageBoxSettings.ApplyTo(messageBox);
                messageBox.Accepted += DiscardCharacterPreparationMessageBoxOnAccepted;
                messageBox.Closed += DiscardCharacterPreparationMessageBoxOnClosed;
                messageBox.Show();
            }
        }

        private void DiscardCharacterPreparationMessageBoxOnAccepted(UIMessageBoxController messageBox)
        {
            var tavernAvatar = TavernsManager.Instance.GetAvatar(TileComponent.Id);
            if (tavernAvatar != null)
            {
                var championsCatalogEntryContainer = tavernAvatar.GetChampionsCatalogEntryContainer();
                if (championsCatalogEntryContainer != null && resources != null)
                {
                    var resourceTypes = ResourceTypes.Gems;
                    // Refunds half the preparation price in gems, rounded by Mathf.RoundToInt,
                    // which rounds halves to even. A price of 15 gives 7.5, which becomes 8. A
                    // price of 5 gives 2.5, which becomes 2. The refund is skipped if the catalog
                    // container or resources is null.
                    resources.Add(resourceTypes, Mathf.RoundToInt(championsCatalogEntryContainer.PreparationPrice / 2f));
                }
                // A finished preparation is released rather than stopped.
                if (tavernAvatar.PreparationFinished)
                {
                    tavernAvatar.ReleaseChampion();
                } else
                {
                    tavernAvatar.StopChampionPreparation();
                }
            }
            // Removes the handlers and hides the dialog whether or not the avatar was found.
            DiscardCharacterPreparationMessageBoxOnClosed(messageBox);
        }

        private void DiscardCharacterPreparationMessageBoxOnClosed(UIMessageBoxController messageBox)
        {
            messageBox.Accepted -= DiscardCharacterPreparationMessageBoxOnAccepted;
            messageBox.Closed -= DiscardCharacterPreparationMessageBoxOnClosed;
            messageBox.Hide();
        }

        /// <summary>
        /// Besides hiding the panel and removing its click handlers, this also removes the
        /// instant-train scenario and discard dialog handlers. A scenario or dialog still open
        /// after the panel closes then no longer reaches this instance.
        /// </summary>
        private void CancelSubscriptions(TavernTrainUIController ui)
        {
            ui.gameObject.SetActive(false);
            ui.InfoClick -= OnInfoClick;
            ui.InstantTrainClick -= OnInstantTrainClick;
            ui.CancelTrainClick -= OnCancelTrainClick;
            ui.BoostClick -= OnBoostClick;
            UnsuscribeFromScenario(Controller.Tavern.UIInstantChampionTrainScenario);
            Controller.Tavern.DiscardCharacterPreparationMessageBox.Accepted -= DiscardCharacterPreparationMessageBoxOnAccepted;
            Controller.Tavern.DiscardCharacterPreparationMessageBox.Closed -= DiscardCharacterPreparationMessageBoxOnClosed;
        }

        /// <summary>
        /// Handlers are added on each click. Success, failure or Cancel removes them again through
        /// UnsuscribeFromScenario, so repeated clicks do not stack handlers.
        /// </summary>
        private void OnInstantTrainClick()
        {
            Controller.Tavern.UIInstantChampionTrainScenario.Succeed += UiInstantTrainingPayWithCrystalsScenarioOnSucceed;
            Controller.Tavern.UIInstantChampionTrainScenario.Failed += UiInstantTrainingPayWithCrystalsScenarioOnFailed;
            Controller.Tavern.UIInstantChampionTrainScenario.StartScenario(_counter);
        }

        private void UiInstantTrainingPayWithCrystalsScenarioOnFailed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario, bool b)
        {
            UnsuscribeFromScenario(uiPayWithCrystalsScenario);
        }

        private void UiInstantTrainingPayWithCrystalsScenarioOnSucceed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario)
        {
            // Removes the handlers first, so the scenario's next run does not call back into this
            // instance.
            UnsuscribeFromScenario(uiPayWithCrystalsScenario);
            var tavernAvatar = TavernsManager.Instance.GetAvatar(TileComponent.Id);
            if (tavernAvatar != null)
            {
                tavernAvatar.InstantFinishChampionPreparation();
                PlayerIdentityScenario.Instance.UpdatePlayerBill();
                // Sends a crystal-spend statistics event. It carries the champion class, the gem
                // cost of the remaining preparation time with no decimals, the remaining seconds,
                // the player level and the town hall level.
                Statistics.Instance.SendEvent(StatisticsEvents.Crystals_spend,
                                              new Dictionary<string, string>
                                                  {
                                                      { "Item", tavernAvatar.GetChampionsCatalogEntryContainer().Class },
                                                      {
                                                          "Cost",
                                                          GemsMath.ConvertToGems(tavernAvatar.PreparationTimeRemains,
                                                                                 ReferenceDataScenario.Instance.GemsTimePriceLevels).ToString("F0")
                                                      },
                                                      { "Amount", tavernAvatar.PreparationTimeRemains.TotalSeconds.ToString("f0") },
                                                      { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() },
                                                      { "TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString() }
                                                  });
            }
        }

        /// <summary>
        /// Removes only the instant-train handlers. A null scenario is ignored.
        /// </summary>
        private void UnsuscribeFromScenario(UIPayWithCrystalsScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Failed -= UiInstantTrainingPayWithCrystalsScenarioOnFailed;
                scenario.Succeed -= UiInstantTrainingPayWithCrystalsScenarioOnSucceed;
            }
        }

        private void OnInfoClick()
        {
            Debug.LogWarning("Not implemented yet");
        }

        /// <summary>
        /// Prices a tavern's remaining champion preparation time in gems for the instant-finish
        /// offer.
        /// </summary>
        private class ChampionPreparationTimeInCrystalsCounter : ICounter
        {
            private readonly TavernAvatar tavern;

            public ChampionPreparationTimeInCrystalsCounter(int tavernClienId)
            {
                // The avatar is looked up once here and reused on every Count read.
                tavern = TavernsManager.Instance.GetAvatar(tavernClienId);
            }

            int ICounter.Count
            {
                get
                {
                    var time = tavern.PreparationTimeRemains;
                    // Zero or negative remaining time costs 0 gems. Any positive time is converted
                    // through the reference data's gem price levels.
                    return time > TimeSpan.Zero
                               ? GemsMath.ConvertToGems(time, ReferenceDataScenario.Instance.GemsTimePriceLevels)
                               : 0;
                }
            }
        }
    }
}

/*
 * Drives the context panels for a placed magic forge, in one of two modes chosen by whether its
 * avatar is upgrading a champion. While idle, the stall panel offers the forge window, the upgrade
 * action and info. While upgrading, the progress panel shows a live gem price through a counter
 * and a relay activity, and offers cancel or instant finish. Each of those two actions opens a
 * message box whose handlers are subscribed on show and removed on close. Cancel unbinds both
 * panels and stops the activity, so it undoes either mode.
 */
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using SollaRix.Client;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Network;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Client.UI.ContextUI.SubControllers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Enums;
using SollaRix.Services.Gems;
using System;
using System.Globalization;
using Assets.Scripts.UIControllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    public sealed class MagicForgeUILogic: ContextUILogic
    {
        /// <summary>
        /// Keeps the progress panel's price label updated; it is non-null only while the progress
        /// panel is shown.
        /// </summary>
        private IGameLogicActivity _currentActivity;
        /// <summary>
        /// The same counter feeds the price label and the confirm box's AcceptCounter, so both read
        /// one live price.
        /// </summary>
        private ICounter _counter;

        public override bool CanHandle(SollaRix.Client.CityBuilder.TileComponent tileComponent)
        {
            var canHandle = tileComponent.TileType == SollaRix.Client.CityBuilder.TileType.Building && TileNameParser.IsMagicForge(tileComponent.Type);
            // Tiles that are still new in the edit controller are excluded, so a forge being
            // placed gets no forge menu.
            canHandle = canHandle && !EditController.Instance.IsNew(tileComponent);
            return canHandle;
        }

        public override void Handle()
        {
            var avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);
            if (avatar == null)
            {
                UnityEngine.Debug.LogError("MagicForge avatar not found for " + TileComponent.Id, TileComponent);
                return;
            }
            if (avatar.IsUpgradingCharacter)
            {
                ProgressContextUIController ui = Controller.MagicForge.ProgressContextUI;
                ui.gameObject.SetActive(true);
                ui.InfoClick += OnInfoClick;
                ui.InstantCompleteProcessClick += OnInstantCompleteProcessClick;
                ui.CancelProgressClick += OnCancelProgressClick;
                // Stopping any earlier activity first keeps a repeated Handle call from leaving
                // two activities updating the same label.
                if (_currentActivity != null) _currentActivity.StopExecution();
                _counter = new ChampionUpgradeTimeInCrystalsCounter(TileComponent.Id);
                // The relay pairs the panel with the counter and calls UpdateInstantPrice with
                // them, which writes the current gem price into the instant-complete button.
                _currentActivity = new RelayActivity<ProgressContextUIController, ICounter>(ui, _counter)
                {
                    Update = UpdateInstantPrice
                };
                _currentActivity.StartExecution();
            }
            else
            {
                FunctionalContextUIController ui = Controller.MagicForge.StallContextUI;
                ui.gameObject.SetActive(true);
                ui.FunctionalClick += MagicForgeUIOnFunctionalClick;
                ui.UpgradeClick += Upgrade;
                ui.InfoClick += OnInfoClick;
            }
        }

        /// <summary>
        /// Both panels are unbound whatever Handle showed, so this works after either mode, and
        /// after the instant-finish path rebinds the stall panel.
        /// </summary>
        public override void Cancel()
        {
            FunctionalContextUIController stallUI = Controller.MagicForge.StallContextUI;
            stallUI.gameObject.SetActive(false);
            stallUI.FunctionalClick -= MagicForgeUIOnFunctionalClick;
            stallUI.UpgradeClick -= Upgrade;
            stallUI.InfoClick -= OnInfoClick;

            ProgressContextUIController progressUI = Controller.MagicForge.ProgressContextUI;
            progressUI.gameObject.SetActive(false);
            progressUI.InfoClick -= OnInfoClick;
            progressUI.InstantCompleteProcessClick -= OnInstantCompleteProcessClick;
            progressUI.CancelProgressClick -= OnCancelProgressClick;

            if (_currentActivity != null)
            {
                _currentActivity.StopExecution();
                _currentActivity = null;
            }
            _counter = null;
        }

        private void OnCancelProgressClick()
        {
            var avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);
            if (avatar != null)
            {
                // Each handler subscribed here is removed in CloseMessageBox, whichever of the
                // three buttons closes the box.
                UIMessageBoxController uiMessageBoxController = Controller.MagicForge.CancelCharacterUpgradeMessageBox;
                Controller.MagicForge.CancelCharacterUpgradeMessageBoxSettings.ApplyTo(uiMessageBoxController);
                uiMessageBoxController.Accepted += OnCancelMessageBoxAcceptedClicked;
                uiMessageBoxController.Closed += OnCancelMessageBoxClosedClicked;
                uiMessageBoxController.Discarded += OnCancelMessageBoxDiscardClicked;
                uiMessageBoxController.Show();
            }
        }

        private void OnCancelMessageBoxDiscardClicked(UIMessageBoxController messageBox)
        {
            CloseMessageBox(messageBox);
        }

        private void OnCancelMessageBoxClosedClicked(UIMessageBoxController messageBox)
        {
            CloseMessageBox(messageBox);
        }

        private void OnCancelMessageBoxAcceptedClicked(UIMessageBoxController messageBox)
        {
            MagicForgeAvatar avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);

            // The upgrade may have finished while the box was open. In that case only the box is
            // closed and no cancel is sent.
            if (avatar != null && !avatar.IsCharacterUpgradeFinished)
            {
                avatar.CancelChampionUpgrade();
            }
            CloseMessageBox(messageBox);
        }

        private void CloseMessageBox(UIMessageBoxController messageBox)
        {
            messageBox.Hide();
            messageBox.Accepted -= OnCancelMessageBoxAcceptedClicked;
            messageBox.Closed -= OnCancelMessageBoxClosedClicked;
            messageBox.Discarded -= OnCancelMessageBoxDiscardClicked;
        }

        void UpdateInstantPrice(ProgressContextUIController ui, ICounter counter)
        {
            if (counter != null)
            {
                // InvariantCulture keeps the number free of locale-specific group separators.
                ui.InstantCompleteProcessButtonController.Label.text = counter.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void OnInstantCompleteProcessClick()
        {
            UIMaskedMessageBoxController uiMessageBoxController = Controller.MagicForge.ConfirmCrystalsMessageBox;
            Controller.MagicForge.ConfirmCrystalsMessageBoxSettings.ApplyTo(uiMessageBoxController);
            uiMessageBoxController.Accepted += ConfirmCrystalsMessageBoxOnAccepted;
            uiMessageBoxController.Closed += ConfirmCrystalsMessageBoxOnClosed;
            // The box gets the live counter rather than a fixed number, so its price follows the
            // remaining time.
            uiMessageBoxController.AcceptCounter = _counter;
            uiMessageBoxController.Show();
        }

        private void ConfirmCrystalsMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= ConfirmCrystalsMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= ConfirmCrystalsMessageBoxOnClosed;
            uiMessageBoxController.Hide();
        }

        private void ConfirmCrystalsMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            MagicForgeAvatar avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);
            // The price is computed again at the moment of acceptance from the time left. It can
            // differ from the value the label last showed.
            int charFinishInstantlyUpgradeTimePrice = GemsMath.ConvertToGems(avatar.UpgradeTimeRemains, ReferenceDataScenario.Instance.GemsTimePriceLevels);

            const ResourceTypes resource = ResourceTypes.Gems;
            if (resources.CanDiscard(resource, charFinishInstantlyUpgradeTimePrice))
            {
                avatar.FinishChampionUpgradeInstantly();
                Controller.ChampionTrainingProgressManager.HideProgress(avatar);
                // Cancel tears down the progress mode, stopping the activity and clearing the
                // counter, before the stall panel is bound by hand below.
                Cancel();

                FunctionalContextUIController stallUI = Controller.MagicForge.StallContextUI;
                stallUI.gameObject.SetActive(true);
                stallUI.FunctionalClick += MagicForgeUIOnFunctionalClick;
                stallUI.UpgradeClick += Upgrade;
                // Upgrading is offered only when at least one builder is free; with zero free
                // builders the button is disabled.
                stallUI.UpgradeButtonController.Enabled = BuildersManager.Instance.FreeBuildersCount > 0;
            }
            else
            {
                // For example, a price of 30 gems with 12 held gives 18, which is substituted for
                // %QUANTITY in the missing-crystals message.
                int missingCrystals = charFinishInstantlyUpgradeTimePrice - resources.Get(resource);
                UIMaskedMessageBoxController uiRequiredResourcesMissingController = Controller.MagicForge.MissingCrystalsMessageBox;
                uiRequiredResourcesMissingController.Accepted += MissingCrystalsMessageBoxOnAccepted;
                uiRequiredResourcesMissingController.Closed += MissingCrystalsMessageBoxOnClosed;
                uiRequiredResourcesMissingController.SetMessageMaskValue("%QUANTITY", missingCrystals);
                uiRequiredResourcesMissingController.Show();
            }
            // Runs on both branches, so the confirm box is always hidden and its handlers always
            // removed after acceptance.
            ConfirmCrystalsMessageBoxOnClosed(uiMessageBoxController);
        }

        private void MissingCrystalsMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            uiMessageBoxController.Accepted -= MissingCrystalsMessageBoxOnAccepted;
            uiMessageBoxController.Closed -= MissingCrystalsMessageBoxOnClosed;
            uiMessageBoxController.Hide();
        }

        private void MissingCrystalsMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            // Accepting the shortage message opens the shop's treasure section, then closes the
            // box through the same cleanup as its close button.
            Controller.Shop.OpenTreasureSection(false);
            MissingCrystalsMessageBoxOnClosed(uiMessageBoxController);
        }

        private void MagicForgeUIOnFunctionalClick()
        {
            var avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);
            if (avatar == null)
            {
                UnityEngine.Debug.LogError("MagicForge avatar not found for " + TileComponent.Id, TileComponent);
                return;
            }
            Controller.MagicForge.MainWindow.ShowStall(avatar);
        }

        private void OnInfoClick()
        {
            InfoWindow.ShowInfo(TileComponent);
        }

        /// <summary>
        /// Looks up the forge avatar once, at construction. Each read of Count converts that
        /// avatar's remaining upgrade time to gems, so the value goes down as time passes.
        /// </summary>
        private class ChampionUpgradeTimeInCrystalsCounter: ICounter
        {
            private readonly MagicForgeAvatar magicForge;

            public ChampionUpgradeTimeInCrystalsCounter(int magicForgeId)
            {
                magicForge = MagicForgesManager.Instance.GetAvatar(magicForgeId);
            }

            int ICounter.Count
            {
                get { return GemsMath.ConvertToGems(magicForge.UpgradeTimeRemains, ReferenceDataScenario.Instance.GemsTimePriceLevels); }
            }
        }
    }
}

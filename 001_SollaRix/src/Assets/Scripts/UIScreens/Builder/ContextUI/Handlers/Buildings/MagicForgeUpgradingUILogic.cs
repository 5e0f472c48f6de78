/*
 * Shows the instant-finish context menu for a magic forge whose champion upgrade is in progress,
 * and runs the dialogs behind its buttons. CanHandle picks this logic only when the tile has a
 * forge avatar that is upgrading a character. Handle wires the shared instant context UI's four
 * click events and starts a relay activity that recomputes the gem price label from the remaining
 * upgrade time. The Instant button opens a confirmation box, or a buy-gems box leading to the
 * shop's treasure section when gems fall short. Each dialog's Closed handler unsubscribes both of
 * its handlers, and Cancel undoes Handle's subscriptions and stops the activity.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI.Handlers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using SollaRix.Services.Gems;
using System;
using SollaRix.Client.Analytics;
using System.Collections.Generic;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
    public sealed class MagicForgeUpgradingUILogic : ContextUILogic
    {

        /// <summary>
        /// Created in Handle and stopped and cleared in Cancel. Cancel dereferences it without a
        /// null check, so Handle must have run first.
        /// </summary>
        IGameLogicActivity _activity;

        public MagicForgeUpgradingUILogic()
        {

        }

        public override bool CanHandle(TileComponent tileComponent)
        {
            // A tile without a forge avatar yields null here and is rejected, and so is a forge
            // that is not upgrading a character.
            MagicForgeAvatar forge = MagicForgesManager.Instance.GetAvatar(tileComponent.Id);

            return forge != null && forge.IsUpgradingCharacter;
        }

        public override void Handle()
        {
            // The context UI is one shared component taken from Controller, so it is initialized
            // for the current tile before its events are subscribed.
            Controller.Instant.ContextUI.Initialize(TileComponent);

            InstantContextUIComponent ui = Controller.Instant.ContextUI;

            ui.InfoClick += OnInfoClick;
            ui.RotateClick += OnRotateClick;
            ui.CancelClick += OnCancelClick;
            ui.InstantClick += OnInstantClick;

            // The activity holds the instant button's label and passes it to
            // UpdateInstantPriceLabel on each update, so the shown price keeps following the
            // shrinking remaining time while the menu is open.
            _activity = new RelayActivity<UILabel>(ui.InstantButtonController.Label)
            {
                Update = UpdateInstantPriceLabel
            };

            _activity.StartExecution();
        }

        /// <summary>
        /// Uses the same time-to-gems conversion as OnInstantClick, so the label matches the price
        /// that the click checks against the player's gems.
        /// </summary>
        void UpdateInstantPriceLabel(UILabel uiLabel)
        {
            MagicForgeAvatar forge = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);

            int gems = GemsMath.ConvertToGems(forge.UpgradeTimeRemains,
                ReferenceDataScenario.Instance.GemsTimePriceLevels);

            uiLabel.text = gems.ToString();
        }

        /// <summary>
        /// The price is computed again at click time rather than read from the label, so it
        /// reflects the remaining time at the moment of the click.
        /// </summary>
        void OnInstantClick()
        {
            MagicForgeAvatar avatar = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);

            int gems = GemsMath.ConvertToGems(avatar.UpgradeTimeRemains,
                ReferenceDataScenario.Instance.GemsTimePriceLevels);


            const ResourceTypes crystals = ResourceTypes.Gems;

            // When the gem balance can cover the price, a confirmation is shown and the method
            // returns; otherwise it falls through to the buy-gems dialog.
            if (resources.CanDiscard(crystals, gems))
            {
                UIMaskedMessageBoxController messageBox = Controller.MagicForge.ConfirmCrystalsMessageBox;

                Controller.MagicForge.ConfirmCrystalsMessageBoxSettings.ApplyTo(messageBox);
                // The accept button carries the price, so the player sees the cost on the button
                // they press.
                messageBox.AcceptButtonController.Text = gems.ToString();

                // The message box is shared, so handlers are added on each show and removed by
                // ConfirmCrystalsMessageBoxOnClosed; without that removal they would pile up and
                // fire several times on later clicks.
                messageBox.Accepted += ConfirmCrystalsMessageBoxOnAccepted;
                messageBox.Closed += ConfirmCrystalsMessageBoxOnClosed;

                messageBox.Show();

                // SHOW CONFIRMATION DIALOG

                return;
            }

            UIMaskedMessageBoxController uiMaskedMessageBoxController = Controller.MagicForge.MissingCrystalsMessageBox;

            // The %QUANTITY mask is filled with the full instant price in gems.
            uiMaskedMessageBoxController.SetMessageMaskValue("%QUANTITY", gems);
            uiMaskedMessageBoxController.Accepted += BuyMissingCrystalsMessageBoxOnAccepted;
            uiMaskedMessageBoxController.Closed += BuyMissingCrystalsMessageBoxOnClosed;
            uiMaskedMessageBoxController.Show();

            // SHOW BUY CRYSTALS DIALOG
        }

        /// <summary>
        /// Also called from the Accepted handler, so either way out of the dialog detaches both
        /// handlers and hides the box.
        /// </summary>
        void BuyMissingCrystalsMessageBoxOnClosed(UIMessageBoxController messageBox)
        {
            messageBox.Accepted -= BuyMissingCrystalsMessageBoxOnAccepted;
            messageBox.Closed -= BuyMissingCrystalsMessageBoxOnClosed;
            messageBox.Hide();
        }

        void BuyMissingCrystalsMessageBoxOnAccepted(UIMessageBoxController messageBox)
        {
            // Opens the shop's treasure section, then closes this dialog through the Closed
            // handler.
            Controller.Shop.OpenTreasureSection(false);
            BuyMissingCrystalsMessageBoxOnClosed(messageBox);

            // hide this dialog
            // show appropriate tab in the shop dialog
        }

        void ConfirmCrystalsMessageBoxOnClosed(UIMessageBoxController messageBox)
        {
            messageBox.Accepted -= ConfirmCrystalsMessageBoxOnAccepted;
            messageBox.Closed -= ConfirmCrystalsMessageBoxOnClosed;
            messageBox.Hide();
        }

        /// <summary>
        /// Finishes the upgrade, gathers the values for the analytics event, closes the dialog,
        /// hides the training progress for this forge and then sends the Crystals_spend event.
        /// </summary>
        void ConfirmCrystalsMessageBoxOnAccepted(UIMessageBoxController messageBox)
        {
            MagicForgeAvatar forge = MagicForgesManager.Instance.GetAvatar(TileComponent.Id);

            forge.FinishChampionUpgradeInstantly();

            int gemsSpend = GemsMath.ConvertToGems(forge.UpgradeTimeRemains,
                ReferenceDataScenario.Instance.GemsTimePriceLevels);

            // The remaining time and the champion's catalog entry are read here because the
            // analytics event below reports both.
            TimeSpan finishedFor = forge.UpgradeTimeRemains;
            ChampionsCatalogEntryContainer championContainer = forge.GetChampionCatalogEntryContainer();

            ConfirmCrystalsMessageBoxOnClosed(messageBox);
            Controller.ChampionTrainingProgressManager.HideProgress(forge);

            // Amount is the time in whole seconds: with "f0", 90.4 seconds becomes "90" and 90.6
            // becomes "91". Item is "Upgrade_" followed by the champion's class.
            StatisticsArgValue.SendEvent(Statistics.Instance,StatisticsEvents.Crystals_spend,new Dictionary<string,string>
            {
                   {"Item",string.Format("Upgrade_{0}",championContainer.Class)},
                   {"Cost",gemsSpend.ToString("F0") },
                   {"Amount",finishedFor.TotalSeconds.ToString("f0") },
                   {"Player_Level",PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() },
                   {"TH_Level",BuildingProcessScenario.Instance.TownHallLevel.ToString() },
            });
        }

        /// <summary>
        /// Cancelling the upgrade first asks for confirmation in a shared message box, whose
        /// handlers follow the same add-on-show, remove-on-close pattern.
        /// </summary>
        void OnCancelClick()
        {
            UIMessageBoxController messageBox = Controller.MagicForge.CancelCharacterUpgradeMessageBox;

            Controller.MagicForge.CancelCharacterUpgradeMessageBoxSettings.ApplyTo(messageBox);

            messageBox.Closed += CancelUpgradeMessageBoxOnClosed;
            messageBox.Accepted += CancelUpgradeMessageBoxOnAccepted;

            messageBox.Show();
        }

        void CancelUpgradeMessageBoxOnAccepted(UIMessageBoxController messageBox)
        {
            UnityEngine.Debug.LogWarning("Not implemented yet");
            CancelUpgradeMessageBoxOnClosed(messageBox);
        }


        void CancelUpgradeMessageBoxOnClosed(UIMessageBoxController messageBox)
        {
            messageBox.Closed -= CancelUpgradeMessageBoxOnClosed;
            messageBox.Accepted -= CancelUpgradeMessageBoxOnAccepted;
            messageBox.Hide();
        }


        void OnRotateClick()
        {
            Rotate();
        }

        void OnInfoClick()
        {
            InfoWindow.ShowInfo(TileComponent);
        }

        /// <summary>
        /// Mirrors Handle by removing the same four click handlers and stopping the price activity.
        /// Clearing the field lets a later Handle start from a clean state.
        /// </summary>
        public override void Cancel()
        {
            InstantContextUIComponent ui = Controller.Instant.ContextUI;

            ui.InfoClick -= OnInfoClick;
            ui.RotateClick -= OnRotateClick;
            ui.CancelClick -= OnCancelClick;
            ui.InstantClick -= OnInstantClick;

            _activity.StopExecution();
            _activity = null;
        }
    }
}

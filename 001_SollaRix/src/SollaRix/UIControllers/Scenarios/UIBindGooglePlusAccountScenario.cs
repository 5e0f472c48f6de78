/*
 * Google Plus variant of the social network binding flow. Start only looks up the GooglePlus
 * network from the SocialNetworksManagerComponent singleton, and bind requests carry the device
 * identifier. When the account is already bound to another player, a confirmation box shows that
 * player's name and the id is kept. Accepting starts MigrateSocialNetworkUserScenario with the
 * network type, the local user id and that id, while declining or closing logs out. A successful
 * migration or a device rebind leads to the restart box, or to a direct restart when the box is
 * missing, and failures lead to the unknown error box.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.SocialNetworks;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using UnityEngine;

namespace SollaRix.UIControllers.Scenarios
{
    public sealed class UIBindGooglePlusAccountScenario : UIBindSocialNetworkAccountScenario
    {
        public override SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.GooglePlus; }
        }

        [SerializeField] UIMaskedMessageBoxController _confirmUserMigrationMessageBox;
        /// <summary>
        /// User rebound message box settings
        /// </summary>
        [SerializeField] UIMessageBoxSettings _confirmUserMigrationMessageBoxSettings;
        /// <summary>
        /// Set in OnBindAlreadyExist and read later by the accept handler; it keeps the last
        /// result's value if the box is shown again.
        /// </summary>
        private int _migrateUserId;

        /// <summary>
        /// message box value mask
        /// </summary>
        [SerializeField] private string _usernameMessageMask = "%USERNAME";

        /// <summary>
        /// Only finds the network (StartUIBindScenario refuses without it); the base Start's silent
        /// login is left to the network itself and to the sign-in button.
        /// </summary>
        protected sealed override void Start()
        {
            // Stored in the inherited SocialNetwork property, which the logout and migration
            // handlers read.
            SocialNetwork = MonoSingleton<SocialNetworksManagerComponent>.Instance.Manager.GetSocialNetwork(SocialNetworkType);
        }

        /// <summary>
        /// Shared across accepts; each run overwrites SocialNetworkType, SocialNetworkUserId and
        /// MigrationTargetPlayerId before Start.
        /// </summary>
        private readonly MigrateSocialNetworkUserScenario _migrateSocialNetworkUser =
          new MigrateSocialNetworkUserScenario();

        protected override void SetScenarioArguments(BindSocialNetworkUserScenario scenario)
        {
            base.SetScenarioArguments(scenario);
            // Runs after the base arguments, so the device id is added on top of them.
            scenario.DeviceId = ApplicationInfoService.Provider.UniqueDeviceIdentifier;
        }

        protected override void OnBindAlreadyExist(BindSocialNetworkUserScenarioResult result)
        {
            if (_confirmUserMigrationMessageBox != null)
            {
                // Saved now because the result is not available when Accepted fires later.
                _migrateUserId = result.MigrationUserId;
                _confirmUserMigrationMessageBox.Accepted += ConfirmUserMigrationMessageBoxOnAccepted;
                _confirmUserMigrationMessageBox.Discarded += ConfirmUserMigrationMessageBoxOnDiscarded;
                // Closed shares the discard handler, so dismissing the box counts as declining.
                _confirmUserMigrationMessageBox.Closed += ConfirmUserMigrationMessageBoxOnDiscarded;                
                _confirmUserMigrationMessageBox.ApplySettings(_confirmUserMigrationMessageBoxSettings);
                // Replaces the mask, %USERNAME by default, with the bound player's name before the
                // message text is formatted and shown.
                _confirmUserMigrationMessageBox.SetMessageMaskValue(_usernameMessageMask, result.MigrationUserName);
                _confirmUserMigrationMessageBox.FormatMessageText();
                _confirmUserMigrationMessageBox.Show();
            }
            else
            {
                Debug.LogError("BindingAlreadyExistMessageBox refernce missing!", this);
            }
        }

        protected override void OnDeviceRebinded(BindSocialNetworkUserScenarioResult result)
        {
            if (ApplicationWillBeRestartedMessageBox != null)
            {
                // Settings are applied before subscribing and showing; every action on the restart
                // box leads to ApplicationWillBeRestartedOnAnyAction.
                ApplicationWillBeRestartedMessageBox.ApplySettings(ApplicationWillBeRestartedMessageBoxSettings);
                ApplicationWillBeRestartedMessageBox.Accepted += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Discarded += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Closed += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Show();
            }
            else
            {
                // With no restart box, the same handler runs at once with a null sender.
                ApplicationWillBeRestartedOnAnyAction(null);
            }
        }
        
        protected override void OnAccountRebinded(BindSocialNetworkUserScenarioResult result)
        {
            // An account rebind is treated as an error here and reported through the unknown error
            // box.
            Debug.LogError(string.Format("Account binding error SocialNetworkIdResponseType.{0}", result));
            if (UnknownErrorMessageBox == null)
            {
                Debug.LogError("UnknownErrorMessageBox refernce missing!", this);
                return;
            }
            UnknownErrorMessageBox.ApplySettings(UnknownErrorMessageBoxSettings).Show();
        }

        private void ConfirmUserMigrationMessageBoxOnDiscarded(UIMessageBoxController uiMessageBoxController)
        {
            // Declining logs out of the network, then removes the handlers.
            SocialNetwork.Logout(null);
            CloseConfirmUserMigrationMessageBox();
        }
        
        private void ConfirmUserMigrationMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            // Handlers are removed before migration starts, so a second accept from the box cannot
            // start another run.
            CloseConfirmUserMigrationMessageBox();
            _migrateSocialNetworkUser.SocialNetworkType = SocialNetwork.SocialNetworkType;
            _migrateSocialNetworkUser.SocialNetworkUserId = SocialNetwork.Local.Id;
            _migrateSocialNetworkUser.MigrationTargetPlayerId = _migrateUserId;
            _migrateSocialNetworkUser.Start(OnMigrateSocialNetworkUserFinished);
        }

        private void CloseConfirmUserMigrationMessageBox()
        {
            // Only reached from handlers added after the non-null check in OnBindAlreadyExist.
            _confirmUserMigrationMessageBox.Accepted -= ConfirmUserMigrationMessageBoxOnAccepted;
            _confirmUserMigrationMessageBox.Discarded -= ConfirmUserMigrationMessageBoxOnDiscarded;
            _confirmUserMigrationMessageBox.Closed -= ConfirmUserMigrationMessageBoxOnDiscarded;            
        }

        private void OnMigrateSocialNetworkUserFinished(MigratePlayerResponseType migratePlayerResponseType)
        {
            switch (migratePlayerResponseType)
            {
                case MigratePlayerResponseType.Success:
                    // Unity's implicit bool check, so a destroyed box counts as missing.
                    if (ApplicationWillBeRestartedMessageBox)
                    {
                        // Here the settings object applies itself to the box, the reverse of the
                        // ApplySettings call in OnDeviceRebinded.
                        ApplicationWillBeRestartedMessageBoxSettings.ApplyTo(ApplicationWillBeRestartedMessageBox);
                        ApplicationWillBeRestartedMessageBox.Accepted += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Discarded += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Closed += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Show();
                    }
                    else
                    {
                        // The restart is requested before the missing box is logged.
                        ApplicationController.Instance.Restart();
                        Debug.LogError("ApplicationWillBeRestartedMessageBox reference missing!", this);
                    }
                    break;
                default:
                    // Every response other than Success is logged by name, then shown through the
                    // unknown error box when one is set.
                    Debug.LogError(string.Format("User migration error: MigratePlayerResponseType.{0}", migratePlayerResponseType));
                    if (UnknownErrorMessageBox == null)
                    {
                        Debug.LogError("UnknownErrorMessageBox refernce missing!", this);
                        return;
                    }
                    UnknownErrorMessageBoxSettings.ApplyTo(UnknownErrorMessageBox);
                    UnknownErrorMessageBox.Show();
                    break;
            }
        }        
    }
}

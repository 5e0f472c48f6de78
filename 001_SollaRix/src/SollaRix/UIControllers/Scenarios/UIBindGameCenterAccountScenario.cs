/*
 * Game Center variant of the social network binding flow, which removes itself in Start instead of
 * running the base startup. Bind requests carry the device identifier. When the account is already
 * bound to another player, a confirmation box names that player and the player's id is stored.
 * Accepting fills the shared MigrateSocialNetworkUserScenario with the network type, the local
 * user id and the stored target id, then starts it. A successful migration or a device rebind ends
 * in the restart box, or in an immediate restart when that box is missing, and failures show the
 * unknown error box.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using UnityEngine;

namespace SollaRix.UIControllers.Scenarios
{
    public sealed class UIBindGameCenterAccountScenario : UIBindSocialNetworkAccountScenario
    {
        public override SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.GameCenter; }
        }

        [SerializeField] UIMaskedMessageBoxController _confirmUserMigrationMessageBox;
        /// <summary>
        /// User rebound message box settings
        /// </summary>
        [SerializeField] UIMessageBoxSettings _confirmUserMigrationMessageBoxSettings;
        /// <summary>
        /// Player id from the last already-bound result, read later when the user accepts
        /// migration.
        /// </summary>
        private int _migrateUserId;

        /// <summary>
        /// message box value mask
        /// </summary>
        [SerializeField] private string _usernameMessageMask = "%USERNAME";

        protected sealed override void Start()
        {
            // The base Start is not called, and Destroy removes this component from its GameObject
            // after the current frame's update.
            Destroy(this);
        }

        /// <summary>
        /// One scenario instance per component, reused; each accept overwrites its three inputs
        /// before Start.
        /// </summary>
        private readonly MigrateSocialNetworkUserScenario _migrateSocialNetworkUser =
          new MigrateSocialNetworkUserScenario();

        protected override void SetScenarioArguments(BindSocialNetworkUserScenario scenario)
        {
            // Base arguments are set first, then the device id is added.
            base.SetScenarioArguments(scenario);
            scenario.DeviceId = ApplicationInfoService.Provider.UniqueDeviceIdentifier;
        }

        protected override void OnBindAlreadyExist(BindSocialNetworkUserScenarioResult result)
        {
            if (_confirmUserMigrationMessageBox != null)
            {
                // Stored before the box is shown because the accept handler runs later and reads
                // this field, not the result.
                _migrateUserId = result.MigrationUserId;
                _confirmUserMigrationMessageBox.Accepted += ConfirmUserMigrationMessageBoxOnAccepted;
                _confirmUserMigrationMessageBox.Discarded += ConfirmUserMigrationMessageBoxOnDiscarded;
                _confirmUserMigrationMessageBox.Closed += ConfirmUserMigrationMessageBoxOnDiscarded;                
                _confirmUserMigrationMessageBox.ApplySettings(_confirmUserMigrationMessageBoxSettings);
                // The mask, %USERNAME by default, is given the other player's name before
                // FormatMessageText builds the message.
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
            // All three restart box actions go to the same handler; without a box, that handler is
            // called at once with null.
            if (ApplicationWillBeRestartedMessageBox != null)
            {
                ApplicationWillBeRestartedMessageBox.ApplySettings(ApplicationWillBeRestartedMessageBoxSettings);
                ApplicationWillBeRestartedMessageBox.Accepted += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Discarded += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Closed += ApplicationWillBeRestartedOnAnyAction;
                ApplicationWillBeRestartedMessageBox.Show();
            }
            else
            {
                ApplicationWillBeRestartedOnAnyAction(null);
            }
        }
        
        protected override void OnAccountRebinded(BindSocialNetworkUserScenarioResult result)
        {
            // An account rebind is treated as an error: it is logged, and the unknown error box is
            // shown if one is set.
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
            // Declining only removes the handlers; unlike the Google Plus flow, it does not log
            // out.
            CloseConfirmUserMigrationMessageBox();
        }
        
        private void ConfirmUserMigrationMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            CloseConfirmUserMigrationMessageBox();
            // Inputs come from the currently logged-in network user and from the id stored in
            // OnBindAlreadyExist.
            _migrateSocialNetworkUser.SocialNetworkType = SocialNetwork.SocialNetworkType;
            _migrateSocialNetworkUser.SocialNetworkUserId = SocialNetwork.Local.Id;
            _migrateSocialNetworkUser.MigrationTargetPlayerId = _migrateUserId;
            _migrateSocialNetworkUser.Start(OnMigrateSocialNetworkUserFinished);
        }

        private void CloseConfirmUserMigrationMessageBox()
        {
            // No null check is made here: this is only reached from handlers added while the box
            // was non-null.
            _confirmUserMigrationMessageBox.Accepted -= ConfirmUserMigrationMessageBoxOnAccepted;
            _confirmUserMigrationMessageBox.Discarded -= ConfirmUserMigrationMessageBoxOnDiscarded;
            _confirmUserMigrationMessageBox.Closed -= ConfirmUserMigrationMessageBoxOnDiscarded;            
        }

        private void OnMigrateSocialNetworkUserFinished(MigratePlayerResponseType migratePlayerResponseType)
        {
            switch (migratePlayerResponseType)
            {
                case MigratePlayerResponseType.Success:
                    // Unity's implicit bool check, so a destroyed box also counts as missing.
                    if (ApplicationWillBeRestartedMessageBox)
                    {
                        ApplicationWillBeRestartedMessageBoxSettings.ApplyTo(ApplicationWillBeRestartedMessageBox);
                        ApplicationWillBeRestartedMessageBox.Accepted += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Discarded += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Closed += ApplicationWillBeRestartedOnAnyAction;
                        ApplicationWillBeRestartedMessageBox.Show();
                    }
                    else
                    {
                        // Without a box, the app restarts at once and the missing reference is
                        // logged.
                        ApplicationController.Instance.Restart();
                        Debug.LogError("ApplicationWillBeRestartedMessageBox reference missing!", this);
                    }
                    break;
                default:
                    // Any response other than Success lands here.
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

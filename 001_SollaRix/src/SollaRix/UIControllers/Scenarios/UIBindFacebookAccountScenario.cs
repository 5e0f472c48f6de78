/*
 * Facebook variant of the social network binding flow. When the server reports that the account is
 * already bound to a different player, it asks the user to confirm a forced bind. Accepting reruns
 * the inherited bind scenario with true as its second argument and sends the result to
 * OnForceBinded, while declining or closing logs out of the network. The confirmation handlers are
 * added when the box is shown and removed by CloseConfirmForceBindMessageBox, which both handlers
 * and OnDestroy call first.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.SocialNetworks;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using SollaRix.UIControllers;
using UnityEngine;

namespace SollaRix.UIControllers.Scenarios
{
    public sealed class UIBindFacebookAccountScenario : UIBindSocialNetworkAccountScenario
    {
        public override SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.Facebook; }
        }

        [SerializeField] UIMaskedMessageBoxController _confirmForceBindMessageBox;
        /// <summary>
        /// User rebound message box settings
        /// </summary>
        [SerializeField] UIMessageBoxSettings _confirmForceBindMessageBoxSettings;

        protected override void OnBindAlreadyExist(BindSocialNetworkUserScenarioResult result)
        {
            // If the existing binding already belongs to the current player, nothing is shown and
            // the flow ends here.
            if (result.MigrationUserId != PlayerIdentityScenario.Instance.Player.Id)
            {
                if (_confirmForceBindMessageBox != null)
                {
                    // Handlers are removed in CloseConfirmForceBindMessageBox, which runs on
                    // accept, discard, close or destroy.
                    _confirmForceBindMessageBox.Accepted += ConfirmForceBindMessageBoxOnAccepted;
                    _confirmForceBindMessageBox.Discarded += ConfirmForceBindMessageBoxOnClosed;
                    _confirmForceBindMessageBox.Closed += ConfirmForceBindMessageBoxOnClosed;
                    _confirmForceBindMessageBox.ApplySettings(_confirmForceBindMessageBoxSettings);
                    _confirmForceBindMessageBox.FormatMessageText();
                    _confirmForceBindMessageBox.Show();
                }
                else
                {
                    Debug.LogError("BindingAlreadyExistMessageBox refernce missing!", this);
                }
            }
        }

        private void ConfirmForceBindMessageBoxOnClosed(UIMessageBoxController uiMessageBoxController)
        {
            CloseConfirmForceBindMessageBox();
            // Declining and closing both end in a logout, with null passed to Logout.
            SocialNetwork.Logout(null);
        }

        private void ConfirmForceBindMessageBoxOnAccepted(UIMessageBoxController uiMessageBoxController)
        {
            CloseConfirmForceBindMessageBox();
            // Handlers are removed first, so the box cannot reach this handler again while the
            // bind reruns; the rerun result goes to OnForceBinded.
            BindSocialNetworkUser.Start(OnForceBinded, true);
        }

        private void OnForceBinded(BindSocialNetworkUserScenarioResult result)
        {
            // Only Success completes the bind, through the base OnBindSuccess; any other response
            // logs out and logs an error.
            switch (result.ResponseType)
            {
                case SocialNetworkIdResponseType.Success:
                    OnBindSuccess(result);
                    break;
                default:
                    SocialNetwork.Logout(null);
                    Debug.LogError("Unable to complete force binding user");
                    break;
            }
        }

        private void CloseConfirmForceBindMessageBox()
        {
            // OnDestroy calls this too, so a missing box reference is also logged on destroy.
            if (_confirmForceBindMessageBox == null)
            {
                Debug.LogError("_confirmForceBindMessageBox is null", this);
                return;
            }
            _confirmForceBindMessageBox.Accepted -= ConfirmForceBindMessageBoxOnAccepted;
            _confirmForceBindMessageBox.Discarded -= ConfirmForceBindMessageBoxOnClosed;
            _confirmForceBindMessageBox.Closed -= ConfirmForceBindMessageBoxOnClosed;                
        }

        protected override void OnAccountRebinded(BindSocialNetworkUserScenarioResult result)
        {
            // For Facebook an account rebind is only logged, while a device rebind shows the
            // unknown error box.
            Debug.LogError("Received rebinded from Facebook scenario");
        }

        protected override void OnDeviceRebinded(BindSocialNetworkUserScenarioResult result)
        {
            Debug.LogError(string.Format("Account binding error SocialNetworkIdResponseType.{0}", result));
            if (UnknownErrorMessageBox == null)
            {
                Debug.LogError("UnknownErrorMessageBox refernce missing!", this);
                return;
            }
            UnknownErrorMessageBox.ApplySettings(UnknownErrorMessageBoxSettings).Show();
        }

        private void OnDestroy()
        {
            CloseConfirmForceBindMessageBox();
        }
    }
}

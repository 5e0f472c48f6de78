/*
 * Shows a nickname entry panel when the player identity scenario asks for a nickname, and hands a
 * nickname back to that scenario when Done is clicked. Init must run first: it hides the panel and
 * subscribes to the Done click and to both scenario events. The scenario's request event shows the
 * panel, and its request-started event hides it. OnEnable clears and focuses the input, then
 * starts a per-update activity that enables Done only while the typed length is within the
 * configured bounds. Clicking Done reports the nickname, hides the panel and stops that activity.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.UIScreens
{
    public sealed class RegistrationScreen : MonoBehaviour
    {
        [Serializable]
        public sealed class RegistrationControls
        {
            public GameObject Panel;
            public UILabel NicknameLabel;
            public UIInput NicknameInput;
            public UIButtonController DoneButton;

            /// <summary>
            /// Inclusive bounds checked every update by OnControlUserInputActivityUpdate;
            /// MaxNicknameLength also becomes the input's characterLimit in OnEnable.
            /// </summary>
            public int MinNicknameLength = 3;
            public int MaxNicknameLength = 15;
        }
        public RegistrationControls Controls;

        [SerializeField]
        private UIInput.Validation _validation;

        private IGameLogicActivity _activity;

        public void Init()
        {
            Controls.Panel.SetActive(false);
            Controls.DoneButton.Click += DoneButtonOnClick;
            PlayerIdentityScenario.Instance.PlayerNicknameRequest += OnPlayerNicknameRequest;
            PlayerIdentityScenario.Instance.PlayerNicknameRequestStarted += OnPlayerNicknameRequestStarted;
        }

        /// <summary>
        /// Only the scenario subscriptions are removed here; the Done click subscription from Init
        /// is left as is.
        /// </summary>
        private void OnDestroy()
        {
            PlayerIdentityScenario.Instance.PlayerNicknameRequest -= OnPlayerNicknameRequest;
            PlayerIdentityScenario.Instance.PlayerNicknameRequestStarted -= OnPlayerNicknameRequestStarted;
        }

        private void OnPlayerNicknameRequestStarted()
        {
            if (Controls.Panel != null)
            {
                Controls.Panel.SetActive(false);
            }
            else
            {
                Debug.LogError("Controls.Panel reference missing!", this);
            }
        }

        private void OnPlayerNicknameRequest()
        {
            if (Controls.Panel != null)
            {
                Controls.Panel.SetActive(true);
            }
            else
            {
                Debug.LogError("Controls.Panel reference missing!", this);
            }
        }

        /// <summary>
        /// The activity is only created when both the input and the Done button are assigned, so
        /// without them Done is never gated by length.
        /// </summary>
        private void OnEnable()
        {
            if (Controls.NicknameInput != null)
            {
                var nicknameInput = Controls.NicknameInput;
                // preparing input for user
                nicknameInput.value = string.Empty;
                nicknameInput.isSelected = true;
                nicknameInput.validation = _validation;
                // Capping input at the maximum means the upper bound in the update check is
                // normally already met.
                nicknameInput.characterLimit = Controls.MaxNicknameLength;

                if (Controls.DoneButton != null)
                {
                    // now we want user pressing doneButton when input is valid
                    _activity = new RelayActivity<RegistrationControls>(Controls)
                    {
                        Update = OnControlUserInputActivityUpdate
                    };
                    _activity.StartExecution();
                }
            }
        }

        /// <summary>
        /// Runs on each activity update and recomputes the button state from scratch, so it follows
        /// edits and deletions alike.
        /// </summary>
        private void OnControlUserInputActivityUpdate(RegistrationControls controls)
        {
            if (controls == null || controls.NicknameInput == null || controls.DoneButton == null)
            {
                return;
            }

            var min = controls.MinNicknameLength;
            var max = controls.MaxNicknameLength;
            var length = controls.NicknameInput.text.Length;

            // With min 3 and max 15, lengths 0–2 disable Done, 3–15 enable it, and 16 would
            // disable it again.
            controls.DoneButton.Enabled = min <= length && length <= max;
        }

        /// <summary>
        /// Relies on OnEnable having created _activity, and passes the text of NicknameLabel to the
        /// scenario.
        /// </summary>
        private void DoneButtonOnClick(UIButtonController uiButtonController)
        {
            PlayerIdentityScenario.Instance.PlayerRegistrationFinished(Controls.NicknameLabel.text);
            Controls.Panel.SetActive(false);

            _activity.StopExecution();
        }
    }
}

/*
 * Button that opens a Helpshift support conversation and keeps the SDK's user identity matched to
 * the current player. Awake installs the SDK and subscribes to player updates for the component's
 * whole lifetime. The click handler is attached only while the component is enabled. Opening a
 * conversation turns off automatic application restart until the app next resumes from pause.
 */
using Helpshift;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Scripts;
using UnityEngine;

namespace SollaRix.Client.UI
{
	[RequireComponent(typeof(UIButtonController))]
	public sealed class HelpShiftButton : MonoBehaviour
	{
		private UIButtonController controller;
		private HelpshiftSdk help;
		private bool _helpshiftShown;

		private void Awake()
		{
			help = HelpshiftSdk.getInstance();
			if (help != null)
			{
				help.install();
			}

			// Subscribed here and removed in OnDestroy, so identity updates keep arriving while
			// the object is disabled.
			var pIS = PlayerIdentityScenario.Instance;
			if (pIS != null)
			{
				pIS.PlayerUpdate += OnPlayerUpdate;
			}

			controller = GetComponent<UIButtonController>();
		}
		
        private void OnEnable()
        {
            // The identity is re-sent on every enable, not only when a player update arrives.
            SetPlayerInfo();

            if (controller != null)
            {
                controller.Click +=OnButtonClick;                
            }
        }

		private void OnDisable()
		{
			if (controller != null)
			{
                controller.Click -= OnButtonClick;
			}
		}

		private void OnDestroy()
		{
			var pIS = PlayerIdentityScenario.Instance;
			if (pIS != null)
			{
				pIS.PlayerUpdate -= OnPlayerUpdate;
			}
		}

		private void OnButtonClick(UIButtonController c)
		{
            // Clicks from any other controller are ignored, and nothing happens when no SDK
            // instance was obtained.
            if (c == controller && help != null)
            {
                help.showConversation();
	            _helpshiftShown = true;
				ApplicationController.Instance.AutomaticRestartEnabled = false;
            }
		}

		private void OnApplicationPause(bool paused)
		{
			// Only the first resume after a conversation was shown turns restart back on; other
			// resumes leave the setting unchanged.
			if (!paused && _helpshiftShown)
			{
				ApplicationController.Instance.AutomaticRestartEnabled = true;
				_helpshiftShown = false;
			}
		}

		private void SetPlayerInfo()
		{
			var pIS = PlayerIdentityScenario.Instance;
			if (pIS != null)
			{
				var pC = pIS.Player;
				if (help != null && pC != null)
				{
					help.setUserIdentifier(pC.Id.ToString());
					// Only the login is passed, as the name; the email argument is null.
					help.setNameAndEmail(pC.Login, null);
				}
			}
		}

		private void OnPlayerUpdate(PlayerContainer container)
		{
			SetPlayerInfo();
		}
	}
}

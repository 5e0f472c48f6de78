/*
 * Logs the player into Facebook and then binds the account. A click starts the social network
 * login, a successful login starts the bind scenario, and a successful bind raises Connected.
 * IntendedPause on the restart controller stays true from the click until the login callback runs,
 * whatever the outcome.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts;
using SollaRix.Services.Enums.Credentials;
using SollaRix.UIControllers.Scenarios;
using UnityEngine;

namespace Assets.Scripts.UIControllers
{
	public class UIConnectToFacebookButton: MonoBehaviour
	{
		[SerializeField] private UIButtonController             _buttonController;
		[SerializeField] private UIBindFacebookAccountScenario  _bindScenario;
		public event Action Connected;
		private void Awake()
		{
			_buttonController.Click += OnClick;
		}

		private void OnClick(UIButtonController buttonController)
		{
			var fbNetwork = SocialNetworksManagerComponent.Instance.Manager.GetSocialNetwork(SocialNetworks.Facebook);
			if(fbNetwork == null)
			{
				Debug.LogError("Unable to find FacebookNetwork", this);
				return;
			}
			// This is set before Login so it is already in place while the login is under way;
			// LogicCallback clears it on both success and failure.
			ApplicationController.Instance.ApplicationRestartController.IntendedPause = true;

			fbNetwork.Login(LogicCallback);
		}

		private void LogicCallback(ISocialNetwork socialNetwork, Boolean success)
		{
			ApplicationController.Instance.ApplicationRestartController.IntendedPause = false;
			if(success)
			{
				// Removing the handler before adding it keeps one subscription after several
				// successful logins, so the handler runs once per bind.
				_bindScenario.BindScenarioEndedSuccessfully -= BindScenarioOnBindScenarioEndedSuccessfully;
				_bindScenario.BindScenarioEndedSuccessfully += BindScenarioOnBindScenarioEndedSuccessfully;
				_bindScenario.StartUIBindScenario();
			}
		}

		private void BindScenarioOnBindScenarioEndedSuccessfully()
		{
			// The handler removes itself, so Connected fires once for each bind scenario started
			// here.
			_bindScenario.BindScenarioEndedSuccessfully -= BindScenarioOnBindScenarioEndedSuccessfully;
			Connected.SafeInvoke();
		}

		public void Activate(Boolean flag)
		{
			gameObject.SetActive(flag);
		}
	}
}

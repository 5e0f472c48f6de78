/*
 * Button that shows whether one social network account is authorized and toggles it. The connected
 * and disconnected widgets are switched by IsAuthorized, and a click on either logs out or logs
 * in. If IsAuthorized holds after the callback, the bind scenario starts. Initialize supplies the
 * network and scenario, so clicks only log an error before it is called. It also picks the caption
 * by network type and subscribes the view refresh to successful binds.
 */
using System;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts;
using SollaRix.Services.Enums.Credentials;
using SollaRix.UIControllers.Scenarios;
using UnityEngine;

namespace SollaRix.UIControllers
{
	public sealed class UIAuthorizeSocialNetworkButtonController: MonoBehaviour
	{
		[SerializeField] private UIWidget _connectedStateWidget;
		[SerializeField] private UIWidget _disconnectedStateWidget;
		[SerializeField] private UILabel  _socialNetworkName;
		[SerializeField] private string   _facebookLabel;
		[SerializeField] private string   _googlePlusLabel;

		private ISocialNetwork _socialNetwork;
		private UIBindSocialNetworkAccountScenario _uiBindScenario;

		/// <summary>
		/// Authorized means a network is set and its Local is non-null.
		/// </summary>
		public Boolean IsAuthorized
		{
			get { return _socialNetwork != null && _socialNetwork.Local != null; }
		}

		public ISocialNetwork SocialNetwork
		{
			get { return _socialNetwork; }
		}

		public void Logout()
		{
			_socialNetwork.Logout(OnAuthorizationChanged);
		}

		/// <summary>
		/// Facebook and GooglePlus get their inspector captions; any other type shows a fixed
		/// placeholder and logs an error.
		/// </summary>
		public void Initialize(ISocialNetwork socialNetwork, UIBindSocialNetworkAccountScenario uiBindScenario)
		{
			_socialNetwork = socialNetwork;
			switch (socialNetwork.SocialNetworkType)
			{
				case SocialNetworks.Facebook:
					_socialNetworkName.text = _facebookLabel;
					break;
				case SocialNetworks.GooglePlus:
					_socialNetworkName.text = _googlePlusLabel;
					break;
				default:
					_socialNetworkName.text = "Unimplemented social network";
					Debug.LogError("Unimplemented social network type!", this);
					break;
			}

			_uiBindScenario = uiBindScenario;
			_uiBindScenario.BindScenarioEndedSuccessfully += UpdateViewStatus; 

			UpdateViewStatus();
		}


		/// <summary>
		/// Refreshing here makes the widgets match the current state each time the button becomes
		/// active.
		/// </summary>
		private void OnEnable()
		{
			UpdateViewStatus();
		}

		private void UpdateViewStatus()
		{
			if (_connectedStateWidget)
				_connectedStateWidget.gameObject.SetActive(IsAuthorized);

			if (_disconnectedStateWidget)
				_disconnectedStateWidget.gameObject.SetActive(!IsAuthorized);
		}

		private void Awake()
		{
			if(_socialNetworkName == null)
				Debug.LogError("SocialNetworkNameLabel reference missing");

			if (_connectedStateWidget != null)
			{
				var connectedControlButtonController = _connectedStateWidget.GetComponent<UIButtonController>();
				if (connectedControlButtonController != null)
					connectedControlButtonController.Click += OnClick;
				else
					Debug.LogError("UIButtonController reference missing!", _connectedStateWidget);
			}

			if (_disconnectedStateWidget != null)
			{
				var disconnectedControlButtonController = _disconnectedStateWidget.GetComponent<UIButtonController>();
				if (disconnectedControlButtonController != null)
					disconnectedControlButtonController.Click += OnClick;
				else
					Debug.LogError("UIButtonController reference missing!", _disconnectedStateWidget);
			}
			else
				Debug.LogError("DisconnectedStateWidget reference missing!", this);
		}

		private void OnClick(UIButtonController uiButtonController)
		{
			if(_socialNetwork == null)
			{
				Debug.LogError("Social network not found!", this);
				return;
			}

			// Logout refreshes the widgets right after the call. Login leaves the refresh to the
			// bind scenario's success event and to OnEnable.
			if(IsAuthorized)
			{
				_socialNetwork.Logout(OnAuthorizationChanged);
				UpdateViewStatus();
				
			}
			else
			{
				// This is held true only between the Login call and its callback, which clears it
				// whatever the result.
				ApplicationController.Instance.ApplicationRestartController.IntendedPause = true;

				_socialNetwork.Login(OnAuthorizationChanged);
			}
		}

		private void OnAuthorizationChanged(ISocialNetwork socialNetwork, Boolean success)
		{
			ApplicationController.Instance.ApplicationRestartController.IntendedPause = false;

			// The check uses IsAuthorized rather than the success flag. This callback also serves
			// Logout, so there it starts the bind scenario only if the network still reports a
			// Local.
			if(IsAuthorized)
			{
				_uiBindScenario.StartUIBindScenario();
			}
		}

		/// <summary>
		/// Unsubscribes the same handlers Awake attached, looking up the button controllers on each
		/// widget again.
		/// </summary>
		private void OnDestroy()
		{
			if (_disconnectedStateWidget != null)
			{
				var disconnectedControlButtonController = _disconnectedStateWidget.GetComponent<UIButtonController>();
				if (disconnectedControlButtonController != null)
					disconnectedControlButtonController.Click -= OnClick;
			}

			if (_connectedStateWidget != null)
			{
				var connectedControlButtonController = _connectedStateWidget.GetComponent<UIButtonController>();
				if (connectedControlButtonController != null)
					connectedControlButtonController.Click -= OnClick;
			}
		}
	}
}

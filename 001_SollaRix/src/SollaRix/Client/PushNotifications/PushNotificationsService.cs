using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using UnityEngine;

namespace SollaRix.Client.PushNotifications
{
	public sealed class PushNotificationsService : MonoSingleton<PushNotificationsService>, IPushNotificationsController
	{
		[SerializeField] private string androidSenderId = "YOUR_GCM_SENDER_ID";

		private NetworkLogic networkLogic;
		
		private PlayerIdentityScenario player = PlayerIdentityScenario.Instance;

		private static IPushNotificationsProvider _provider;

		void IPushNotificationsController.ProcessPushNotificationDialog()
		{
			PlayerPrefsExtensions.Set("{B02A2CFE-644B-4DFA-BFDC-9C97DF483BE9}", true);
			OnPlayerLoggedIn();
		}

		private void Start()
		{
			if (IsInstance)
			{
				networkLogic = NetworkLogic.Instance;

				if (player != null && PlayerPrefsExtensions.IsSet("{B02A2CFE-644B-4DFA-BFDC-9C97DF483BE9}"))
				{
					if (player.IsPlayerLoggedIn)
					{
						OnPlayerLoggedIn();
					}
					else
					{
						player.PlayerLogin += OnPlayerLoggedIn;
					}
				}
			}
		}

		private void OnApplicationPause(bool pause)
		{
			if (IsInstance && pause == false)
			{
				// This is required because iOS doesn't clear notifications after game launch
				Provider.Clear();
			}
		}

		protected override void OnDestroy()
		{
			if (IsInstance)
			{
				if (player != null)
				{
					player.PlayerLogin -= OnPlayerLoggedIn;
				}

				if (networkLogic != null)
				{
					networkLogic.Identity.SetPushNotificationsDeviceTokenResponse -= OnDeviceTokenSent;
				}
			}

			base.OnDestroy();
		}

		private void PushRegisterCallBack(string token)
		{
			Debug.Log(string.Format("Sending push token {0} to the server", token));

			networkLogic.Identity.SetPushNotificationsDeviceTokenResponse += OnDeviceTokenSent;
			networkLogic.Identity.SetPushNotificationsDeviceToken(token, ApplicationInfoService.Provider.UniqueDeviceIdentifier);
		}

		private void OnDeviceTokenSent(SetPushTokenContainer container)
		{
			networkLogic.Identity.SetPushNotificationsDeviceTokenResponse -= OnDeviceTokenSent;

			Debug.Log(string.Format("Push token {0} sent to the server", container.PushToken));
		}

		private void OnPlayerLoggedIn()
		{
			if (player != null)
			{
				player.PlayerLogin -= OnPlayerLoggedIn;
			}

			Provider.Initialize(PushRegisterCallBack, androidSenderId);
		}

		private static IPushNotificationsProvider Provider
		{
			get
			{
#if UNITY_ANDROID
				if (_provider == null) _provider = new AndroidPushNotificationsProvider();
#else
				_provider = new NotImplementedPushNotificationsProvider();
#endif

				return _provider;
			}
		}
	}
}

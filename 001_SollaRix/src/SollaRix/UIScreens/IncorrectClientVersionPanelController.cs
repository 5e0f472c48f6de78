/*
 * Keeps a hidden panel that appears when the identity scenario reports an incorrect client
 * version. The URL it receives is stored and opened by the update button.
 */
using System;
using SollaRix.Client.Analytics;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.UIScreens
{
	public class IncorrectClientVersionPanelController : MonoBehaviour
	{
		[SerializeField]
		private GameObject uiObject;
		
		[SerializeField]
		private UIButtonController updateButton;
		
		/// <summary>
		/// Set only by OnIncorrectClientVersion.
		/// </summary>
		private string updateURL = String.Empty;
		
		public void Awake()
		{
			if (uiObject == null)
			{
				Debug.LogError("uiObject is unspecified");
			}
			
			if (updateButton == null)
			{
				Debug.LogWarning("Update button is unspecified");
			}
			else
			{
				updateButton.Click += OnUpdateClick;
			}

			var currentScenario = PlayerIdentityScenario.Instance;

			// Without a scenario instance, the panel never subscribes and so never appears.
			if (currentScenario != null)
			{
				currentScenario.IncorrectClientVersion += OnIncorrectClientVersion;
			}
			else
			{
				Debug.LogWarning("PlayerIdentityScenarion object doesn't exist");
			}
		}

		public void OnDestroy()
		{
			var currentScenario = PlayerIdentityScenario.Instance;
			if (currentScenario != null)
			{
				currentScenario.IncorrectClientVersion -= OnIncorrectClientVersion;
			}
		}

		private void OnIncorrectClientVersion(string url)
		{
			// The URL is stored before the panel is shown, so a click on update opens the URL from
			// the latest report.
			updateURL = url;
			if(uiObject != null)
				uiObject.SetActive(true);
		}

		private void OnUpdateClick(UIButtonController button)
		{
			Application.OpenURL(updateURL);
		}
	}
}

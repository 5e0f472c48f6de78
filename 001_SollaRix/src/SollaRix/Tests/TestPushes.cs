/*
 * Test screen with one button that asks the push notification service singleton to run its
 * notification dialog; the controller is fetched once in Awake.
 */
using UnityEngine;

using Helpshift;
using SollaRix.Client.PushNotifications;

namespace SollaRix.Tests
{
	public sealed class TestPushes : MonoBehaviour
	{
		private IPushNotificationsController controller;
		[SerializeField] Rect buttonGetTokenRect = new Rect(10, 120, 100, 40);

		private void Awake()
		{
			controller = PushNotificationsService.Instance;
		}

		private void OnGUI()
		{
			if (GUI.Button(buttonGetTokenRect, "PushDialog"))
			{
				controller.ProcessPushNotificationDialog();
			}
		}
	}
}

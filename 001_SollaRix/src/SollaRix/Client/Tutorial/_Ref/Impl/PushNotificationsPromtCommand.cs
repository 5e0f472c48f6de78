/*
 * Asks the push-notification controller to run its notification dialog when the command starts,
 * and finishes at once without waiting for the player's answer.
 */
using SollaRix.Client.PushNotifications;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class PushNotificationsPromtCommand : TutorialCommandBase
	{
		IPushNotificationsController _push;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_push = links.PushNotificationsController;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The command is marked Done straight after this call, so later tutorial steps do not
			// wait for the player's choice.
			_push.ProcessPushNotificationDialog();
			Status = TutorialCommandStatus.Done;
		}
	}
}

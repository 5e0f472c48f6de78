/*
 * Stores a fixed player-prefs flag as true, under a constant key, when the command starts, then
 * finishes with Done.
 */
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetEnablePushNotificationsOnStartCommand : TutorialCommandBase
	{
		protected override void OnStart()
		{
			base.OnStart();
			PlayerPrefsExtensions.Set( "{B02A2CFE-644B-4DFA-BFDC-9C97DF483BE9}", true );
			Status = TutorialCommandStatus.Done;
		}
	}
}

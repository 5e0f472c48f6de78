/*
 * Switches the network connection timeout between the tutorial value and the regular value, both
 * read from a new NetworkSettings instance, and finishes at once.
 */
using SollaRix.Client.Network;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetConnectionTimoutCommand : TutorialCommandBase
	{
		[SerializeField] bool _useTutorialTimeout = true;

		protected override void OnStart()
		{
			base.OnStart();

			NetworkSettings settings = new NetworkSettings();
			// True picks TutorialConnectionTimeout and false picks ConnectionTimeout, applied to
			// the NetworkLogic singleton.
			NetworkLogic.Instance.ConnectionTimeout = _useTutorialTimeout ? settings.TutorialConnectionTimeout : settings.ConnectionTimeout;
			Status = TutorialCommandStatus.Done;
		}
	}
}

/*
 * Reports the tutorial step given in _tutorialStepPassed to the player profile when the command
 * starts, then finishes with Done.
 */
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SaveTutorialProgressCommand : TutorialCommandBase
	{
		[SerializeField] int _tutorialStepPassed;
		PlayerIdentityScenario _playerIdentityScenario;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_playerIdentityScenario = links.PlayerIdentityScenario;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The result of this call is not checked, so the command never fails here.
			_playerIdentityScenario.UpdateProfileState( _tutorialStepPassed );
			Status = TutorialCommandStatus.Done;
		}
	}
}

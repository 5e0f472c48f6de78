/*
 * Turns city edit mode on or off for the length of the command. OnStop always sets it back to
 * enabled, whatever value was set in OnStart.
 */
using SollaRix.Client.CityBuilder;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public class SetCityEditingModeCommand : TutorialCommandBase
	{
		CityBuilderController _cityBuilderController;
		[SerializeField]
		bool _enabled;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_cityBuilderController = links.CityBuilderController;
		}

		protected override void OnStart()
		{
			base.OnStart();
			_cityBuilderController.EditModeEnabled = _enabled;
			Status = TutorialCommandStatus.Done;
		}

		protected override void OnStop()
		{
			base.OnStop();
			// The previous state is not stored; stopping always leaves edit mode enabled.
			_cityBuilderController.EditModeEnabled = true;
		}
	}
}

/*
 * Polls every frame until a building, found by its client id, has finished the configured building
 * operation. The check uses both the in-progress list and the finished list from
 * BuildingProcessScenario. A building that is in neither list makes the command fail.
 */
using System.Linq;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class WaitBuildingProcessEndCommand : TutorialCommandBase
	{
		[SerializeField] int _buildingClientId;
		/// <summary>
		/// The command keeps waiting only while the building's in-progress entry has this
		/// operation.
		/// </summary>
		[SerializeField] TbOperations _buildingOperation;
		BuildingProcessScenario _buildingProcessScenario;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_buildingProcessScenario = links.BuildingProcessScenario;
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			if ( IsBuildingExists( _buildingClientId ) )
			{
				// Done needs two things: no in-progress entry with the configured operation, and
				// an entry in the finished list. For example, a building with an in-progress entry
				// for that operation stays Active, and it moves to Done once the entry is gone and
				// the building appears in the finished list.
				Status = !IsBuildingInProgress() && IsBuildingAlreadyFinished() ? TutorialCommandStatus.Done : TutorialCommandStatus.Active;
			}
			else
			{
				// This runs every frame the building is missing, but the command fails on the
				// first such frame.
				Debug.LogError( $"Building with client id {_buildingClientId} not found!" );
				Status = TutorialCommandStatus.Fail;
			}
		}

		bool IsBuildingAlreadyFinished()
		{
			TbBuiltContainer foundContainer = null;
			// The loop stops at the first finished entry with a matching client id.
			foreach ( TbBuiltContainer building in _buildingProcessScenario.Finished )
			{
				if ( building.TowerBuildingClientId == _buildingClientId )
				{
					foundContainer = building;
					break;
				}
			}
			return foundContainer != null;
		}

		bool IsBuildingInProgress()
		{
			TBDevContainer foundContainer = _buildingProcessScenario.Progress.FirstOrDefault( tbC => tbC.ClientId == _buildingClientId );
			// An in-progress entry for a different operation does not count, so the command can
			// finish while another operation is still running.
			return foundContainer != null && foundContainer.TbOperation == _buildingOperation;
		}

		bool IsBuildingExists( int clientId )
		{
			// Exists is a List method, so both lists are searched in full until a match is found.
			return _buildingProcessScenario.Finished.Exists(building => building.TowerBuildingClientId == clientId )
					|| _buildingProcessScenario.Progress.Exists(building => building.ClientId == clientId );
		}
	}
}

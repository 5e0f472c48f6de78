/*
 * Points markers at each finished building of the configured type on the player map and finishes
 * within OnStart. The markers stay until Stop calls DisablePointers. Buildings whose tile is not
 * found in the map container are dropped before their game objects are passed on.
 */
using System.Linq;
using Assets.Scripts.Client.Tutorial.UI;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class HighlightBuildingsCommand : TutorialCommandBase
    {
        [SerializeField] private TbTypes _buildingType;

        private MultiplePointersController _multiplePointersController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _multiplePointersController = links.MultiplePointersController;
        }

        protected override void OnStart()
        {
            base.OnStart();

            _multiplePointersController.PointOnObjects(BuildingProcessScenario.Instance.Finished
                .Where(b=>b.TbType == _buildingType)
                .Select(t=>PlayerMapLoader.Instance.MapContainer.TileComponent(t.TowerBuildingClientId))
                .Where(c=> c != null)
                .Select(t=>t.gameObject));

            // Done is set right after pointing, so a parent can move on while the pointers remain
            // until this command's OnStop.
            Status = TutorialCommandStatus.Done;
        }

        protected override void OnStop()
        {
            base.OnStop();

            _multiplePointersController.DisablePointers();
        }
    }
}

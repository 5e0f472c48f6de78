/*
 * Moves one tile, found by its client id in the player map container, to the configured X/Z grid
 * position and shifts the camera to it. All the work happens in OnStart, so the command ends Done
 * or Fail within that call and needs no updates. The controllers come from the links passed to
 * Initialize.
 */
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class ChangeTilePositionCommand : TutorialCommandBase
    {
        [SerializeField] [Tooltip("Tile ClientId")] private int _buildingClientId;

        private CameraController _cameraController;
        private EditController _editController;
        private PlayerMapLoader _playerMapLoader;

        [SerializeField] [Tooltip("X position to move")] private int _x;
        [SerializeField] [Tooltip("Z position to move")] private int _z;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _cameraController = links.CameraController;
            _playerMapLoader =links.PlayerMapLoader;
            _editController = links.EditController;
        }

        protected override void OnStart()
        {
            base.OnStart();

            var tile = _playerMapLoader.MapContainer.TileComponent(_buildingClientId);

            if (tile != null)
            {
                // The tile's current position is passed as the origin along with the target built
                // from _x and _z; for example, _x 3 and _z 5 give IntVector2(3, 5).
                _editController.Move(tile,tile.Position,new IntVector2(_x,_z));
                _cameraController.ShiftCameraToTile(tile, false, false);
                Status = TutorialCommandStatus.Done;
            }
            else
            {
                // A tile missing from the map container ends the command as Fail instead of Done,
                // and the camera is left where it is.
                Debug.LogErrorFormat("Cant find Tile: ClientId {0}", _buildingClientId);
                Status = TutorialCommandStatus.Fail;
            }
        }
    }
}

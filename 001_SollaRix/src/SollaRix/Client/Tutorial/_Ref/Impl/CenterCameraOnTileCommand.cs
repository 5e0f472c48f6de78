/*
 * Moves the camera to the tile with a configured client id on the player's map. Initialize takes
 * the map loader and the camera controller from the links. Start fails if the map container is not
 * loaded yet, and otherwise shifts the camera and finishes Done in the same call.
 */
using SollaRix.Client.Camera;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class CenterCameraOnTileCommand : TutorialCommandBase
    {
        #region Serializable Data
        [SerializeField, TooltipAttribute("ClientId of the tile to center")] private int _buildingClientId;

        #endregion

        #region Injected data

        private CameraController _cameraController;
        private PlayerMapLoader _playerMapLoader;
        #endregion

        
        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            // Getting objects from context
            _playerMapLoader = links.PlayerMapLoader;
            _cameraController = links.CameraController;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Checking if player map is loaded
            if (_playerMapLoader.MapContainer == null)
            {
                // The check runs at start, not at initialize, so a map loaded between the two
                // still counts.
                Debug.LogError("Error, map is null");
                Status = TutorialCommandStatus.Fail;
                return;
            }

            // Setting central point for camera

            _cameraController.ShiftCameraToTile(_playerMapLoader.MapContainer.TileComponent(_buildingClientId), false);
            Status = TutorialCommandStatus.Done;

        }
        
    }
}

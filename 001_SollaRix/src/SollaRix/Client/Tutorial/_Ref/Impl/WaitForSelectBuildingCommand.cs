/*
 * Checks every update until the player selects the building with the configured client id. A
 * missing map container fails the command. Any other selection is cleared at once, so only the
 * wanted building can stay selected.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.CityBuilder;
    using SollaRix.Client.CityBuilder.Controllers;
    using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;

    using UnityEngine;

    public sealed class WaitForSelectBuildingCommand : TutorialCommandBase
    {
        [SerializeField]
        private int _buildingClientId;

        private ObjectsDragController _objectsDragController;

        private PlayerMapLoader _playerMapLoader;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _playerMapLoader = links.PlayerMapLoader;
            _objectsDragController = links.ObjectsDragController;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (_playerMapLoader.MapContainer == null)
            {
                Debug.Log("Error, map is null");
                Status = TutorialCommandStatus.Fail;
                return;
            }

            TileComponent tileComponent = _objectsDragController.SelectedComponent;
            // The map container resolves the client id to its tile component, and the two are then
            // compared by reference.
            TileComponent tileComponent2 = _playerMapLoader.MapContainer.TileComponent(_buildingClientId);

            if (tileComponent == tileComponent2)
            {
                Status = TutorialCommandStatus.Done;
            }
            else
            {
                // This also runs when nothing is selected, in which case it simply writes null
                // again.
                _objectsDragController.SelectedComponent = null;
            }
        }
    }
}

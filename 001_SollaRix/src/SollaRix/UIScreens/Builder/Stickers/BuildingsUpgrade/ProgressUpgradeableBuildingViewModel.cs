/*
 * Stands for a building still under construction. Its sticker is found by the dev container's
 * ClientId on the loaded player map, and CanUpgrade always returns false, so the manager's refresh
 * always hides its sticker.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TileView.UI;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Model;
using SollaRix.Services.Containers.TowerBuildings.Develop;

namespace SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade
{
    public sealed class ProgressUpgradeableBuildingViewModel : IUpgradeableBuildingViewModel
    {
        private readonly TBDevContainer _container;

        /// <summary>
        /// The container must not be null, as StickerVisible reads its ClientId on every access.
        /// </summary>
        public ProgressUpgradeableBuildingViewModel(TBDevContainer container)
        {
            _container = container;
        }

        bool IUpgradeableBuildingViewModel.StickerVisible
        {
            get
            {
                var tileViewComponent = GetTileView(_container.ClientId);
                return tileViewComponent != null && tileViewComponent.UpgradeStickerVisible;
            }
            set
            {
                var tileViewComponent = GetTileView(_container.ClientId);
                if (tileViewComponent != null)
                {
                    tileViewComponent.UpgradeStickerVisible = value;
                }
            }
        }

        bool IUpgradeableBuildingViewModel.CanUpgrade(IPlayerResources resources)
        {
            return false;
        }

        private UITileViewComponentBase GetTileView(int clientId)
        {
            // Returns null when no map is loaded or no tile has this id; the setter then does
            // nothing and the getter reports false.
            var mapcontainer = PlayerMapLoader.Instance.MapContainer;
            if (mapcontainer == null)
            {
                return null;
            }
            var tile = mapcontainer.TileComponent(clientId);
            if (tile == null)
            {
                return null;
            }
            return tile.gameObject.GetComponentInChildren<UITileViewComponentBase>();
        }
    }
}

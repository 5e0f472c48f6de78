/*
 * Wraps a completed building's container so the sticker manager can ask whether it can be upgraded
 * and can toggle its upgrade sticker. The sticker lives on a UITileViewComponentBase under the
 * building's tile on the loaded player map, looked up by client id on every get and set.
 * CanUpgrade reads the catalog entry by server id and applies its checks in order, getting the
 * type-specific bin check from GetUpgradeChecker.
 */
using System;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TileView.UI;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Bins;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;

namespace SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade
{
    public sealed class FinishedUpgradeableBuildingViewModel : IUpgradeableBuildingViewModel
    {
        private readonly TbBuiltContainer _container;
        private readonly BuildersManager _buildersManager;

        /// <summary>
        /// Throws on a null container; the BuildersManager singleton is captured once, here.
        /// </summary>
        public FinishedUpgradeableBuildingViewModel(TbBuiltContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            _container = container;
            _buildersManager = BuildersManager.Instance;
        }

        bool IUpgradeableBuildingViewModel.StickerVisible
        {
            get
            {
                // Reports false when the map, the tile or the view component is absent; the setter
                // then does nothing.
                var tileViewComponent = GetTileView(_container.TowerBuildingClientId);
                return tileViewComponent != null && tileViewComponent.UpgradeStickerVisible;
            }
            set
            {
                var tileViewComponent = GetTileView(_container.TowerBuildingClientId);
                if (tileViewComponent != null)
                {
                    tileViewComponent.UpgradeStickerVisible = value;
                }
            }
        }

        bool IUpgradeableBuildingViewModel.CanUpgrade(IPlayerResources resources)
        {
            var design = ReferenceDataScenario.Instance.GetCatalogItem(_container.TowerBuildingServerId);
            // A negative NextLevelId marks the last level, so no upgrade exists.
            if (design == null || design.NextLevelId < 0)
            {
                return false;
            }
            // Blocks only when every builder slot is filled and none is free: total 3, max 3, free
            // 0 fails, but total 2, max 3, free 0 passes.
            if (_buildersManager.TotalBuildersCount == _buildersManager.MaxBuildersCount && _buildersManager.FreeBuildersCount == 0)
            {
                return false;
            }
            var checker = GetUpgradeChecker(design.TowerBuildingType.ToTileType());
            // Tile types without a checker, or a missing bin, skip this check.
            if (checker != null && Bin != null && !checker(design, Bin))
            {
                return false;
            }
            var nextLevelDesign = ReferenceDataScenario.Instance.GetCatalogItem(design.NextLevelId);
            // The next level's price is compared with the stock of the current design's price
            // resource; equal amounts pass, e.g. a price of 500 with 500 held returns true.
            return nextLevelDesign != null && !(nextLevelDesign.BuildPrice > resources.Get(design.BuildPriceResourceType));
        }

        private IBin Bin
        {
            get
            {
                // Cached after the first successful lookup; if the catalog entry is missing, the
                // field stays null and the lookup is retried on the next access.
                if (_bin == null)
                {
                    var design = ReferenceDataScenario.Instance.GetCatalogItem(_container.TowerBuildingServerId);
                    if (design != null)
                    {
                        _bin = ObjectsSequenceManager.Instance.GetBin(design.TowerBuildingType);
                    }
                }
                return _bin;
            }
        }

        private UITileViewComponentBase GetTileView(int clientId)
        {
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

        private IBin _bin;

        private static Func<TbCatalogItemContainer, IBin, bool> GetUpgradeChecker(TileType tileType)
        {
            switch (tileType)
            {
                case TileType.Tile:
                    return CanUpgradeTile;
                case TileType.Trap:
                case TileType.Building:
                    return CanUpgradeCommon;
            }
            return null;
        }

        private static bool CanUpgradeTile(TbCatalogItemContainer design, IBin bin)
        {
            // The suffix parsed from the first-level title is the bin key, so every level of one
            // tile shares a limit; upgrading is allowed while that limit is strictly above the
            // current level, e.g. max 3 at level 3 fails.
            var firstLevelDesign = design.GetFirstLevel();
            var name = TileNameParser.GetObjectNameSuffix(firstLevelDesign.Title);
            var maxUpgrade = bin.MaxUpgradeLevel(name);
            return maxUpgrade > design.Level;
        }

        private static bool CanUpgradeCommon(TbCatalogItemContainer design, IBin bin)
        {
            var firstLevelDesign = design.GetFirstLevel();
            // Same rule, keyed by the full first-level title.
            var maxUpgrade = bin.MaxUpgradeLevel(firstLevelDesign.Title);
            return maxUpgrade > design.Level;
        }
    }
}

/*
 * Queries over tower-building catalog entries and their development records. Levels form a chain:
 * an entry's NextLevelId holds the TowerBuildingId of its next level. The next level is fetched
 * directly, while the previous and first levels are found by scanning the whole catalog from
 * ReferenceDataScenario. The other methods classify entries by TowerBuildingType or pick the
 * record with the least build time left.
 */
using System.Collections.Generic;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.Extensions
{
    public static class TbCatalogItemContainerExtensions
    {
        public static TbCatalogItemContainer GetNextLevel(this TbCatalogItemContainer item)
        {
            // A negative NextLevelId marks the last level, so null is returned.
            if (item.NextLevelId >= 0)
            {
                return ReferenceDataScenario.Instance.GetCatalogItem(item.NextLevelId);
            }

            return null;
        }

        public static TbCatalogItemContainer GetPrevLevel(this TbCatalogItemContainer item)
        {
            TbCatalogItemContainer[] catalog = ReferenceDataScenario.Instance.Catalog;

            // Linear scan that returns the first entry whose next level is this item, or null for
            // a first level.
            for(int i = 0, c = catalog.Length; i < c; i++)
            {
                TbCatalogItemContainer prevItem = catalog[i];
                if (prevItem.NextLevelId == item.TowerBuildingId)
                {
                    return prevItem;
                }
            }

            return null;
        }

        public static TbCatalogItemContainer GetFirstLevel(this TbCatalogItemContainer item)
        {
            // Each step scans the catalog again, so a chain of n levels costs n full scans; the
            // loop ends only at an entry that no other entry points to.
            TbCatalogItemContainer prevLevel = item.GetPrevLevel();
            while (prevLevel != null)
            {
                item = prevLevel;
                prevLevel = item.GetPrevLevel();
            }
            return item;
        }

        public static bool IsStorage(this TbCatalogItemContainer item)
        {
            return item.TowerBuildingType == TbTypes.GoldStorage ||
                   item.TowerBuildingType == TbTypes.ManaStorage;
        }

        public static bool IsStorageOrMainHall(this TbCatalogItemContainer item)
        {
            return item.IsStorage() || item.TowerBuildingType == TbTypes.TownHall;
        }

        public static bool IsMine(this TbCatalogItemContainer item)
        {
            return item.TowerBuildingType == TbTypes.GoldMine ||
                   item.TowerBuildingType == TbTypes.ManaMine;
        }

        /// <summary>
        /// Returns null for an empty sequence. On equal times the earlier element is kept, because
        /// only a strictly smaller time replaces it; for example, times 30, 10, 10 pick the second.
        /// </summary>
        public static TBDevContainer FindMinBuildTimeRemainsContainer(this IEnumerable<TBDevContainer> containers)
        {
            TBDevContainer result = null;

            foreach (TBDevContainer container in containers)
            {
                if (result == null)
                {
                    result = container;
                }
                else if (container.BuildTimeRemains < result.BuildTimeRemains)
                {
                    result = container;
                }
            }

            return result;
        }

        /// <summary>
        /// Tiles and traps are the types treated as built instantly.
        /// </summary>
        public static bool IsInstantConstruction(this TbCatalogItemContainer catalogItem)
        {
            return catalogItem.TowerBuildingType == TbTypes.StraightTile ||
                   catalogItem.TowerBuildingType == TbTypes.LTurnTile ||
                   catalogItem.TowerBuildingType == TbTypes.TTurnTile ||
                   catalogItem.TowerBuildingType == TbTypes.Trap;
        }
    }
}

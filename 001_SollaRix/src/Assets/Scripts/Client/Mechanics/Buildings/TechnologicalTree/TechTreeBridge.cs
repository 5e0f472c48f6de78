using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree
{
    /// <summary>
    /// Builds upgrade-tree entries from placed item containers. Roads are merged per catalog entry
    /// and levels, Trap entries are matched against the trap catalog, and every other container
    /// maps to one technology.
    /// </summary>
    public static class TechTreeBridge
    {
        /// <summary>
        /// A trap type with no case here logs an error and yields Undefined rather than throwing,
        /// so callers still get an entry, with an Undefined type.
        /// </summary>
        public static TechnologyType ConvertTrapTypeToTechnologyType(TrapType trapType)
        {
            switch (trapType)
            {
                case TrapType.Discthrower: { return TechnologyType.BarrelThrower; }
                case TrapType.Coals: { return TechnologyType.Coals; }
                case TrapType.Ballista: { return TechnologyType.RocketLauncher; }
                case TrapType.Electroshockers: { return TechnologyType.Electroshockers; }
                case TrapType.Flametower: { return TechnologyType.Flamethrower; }
                case TrapType.Floormines: { return TechnologyType.Floormines; }
                case TrapType.Hiddenarrows: { return TechnologyType.HiddenTesla; }
                case TrapType.Hiddenspikes: { return TechnologyType.HiddenSpikes; }
                case TrapType.Threadmill: { return TechnologyType.Threadmill; }
                case TrapType.Wallmines: { return TechnologyType.Wallmines; }
            }

            Debug.LogError(string.Format("Unable to convert TrapType {0} to TechnologyType", trapType));
            return TechnologyType.Undefined;
        }

        /// <summary>
        /// Any TbType not listed, including Trap and Building, logs an error and maps to
        /// Undefined. GetSimpleTechnologies calls this for every type its filter lets through.
        /// </summary>
        public static TechnologyType ConvertTbTypeToTechnologyType(TbTypes tbType)
        {
            switch (tbType)
            {
                case TbTypes.LTurnTile: { return TechnologyType.RoadTurn; }
                case TbTypes.TTurnTile: { return TechnologyType.RoadThreeWayCross; }
                case TbTypes.Forge: { return TechnologyType.MagicForge; }
                case TbTypes.GoldMine: { return TechnologyType.GoldMine; }
                case TbTypes.GoldStorage: { return TechnologyType.GoldStorage; }
                case TbTypes.ManaMine: { return TechnologyType.ElixirBrewery; }
                case TbTypes.ManaStorage: { return TechnologyType.ElixirStorage; }
                case TbTypes.HutBuilder: { return TechnologyType.HutOfABuilder; }
                case TbTypes.Portal: { return TechnologyType.Portal; }
                case TbTypes.StraightTile: { return TechnologyType.RoadStraight; }
                case TbTypes.Tavern: { return TechnologyType.Tavern; }
                case TbTypes.TownHall: { return TechnologyType.MainHall; }
            }

            Debug.LogError(string.Format("Unable to convert TbType {0} to TechnologyType", tbType));
            return TechnologyType.Undefined;
        }

        /// <summary>
        /// Converts every item except roads, electro trap floors, builder huts and traps into technology
        /// </summary>
        public static IEnumerable<Technology> GetSimpleTechnologies(IEnumerable<SequenceItemContainer> containers)
        {
            // Trap containers are left out here because GetTrapsTechnologies handles them, and
            // roads are merged by their own methods. Builder huts and Building entries produce
            // no technology. Entries are not grouped, so repeated containers for one building stay
            // separate.
            var technologies =
                containers.Where(e =>
                                 e.TbType != TbTypes.LTurnTile && e.TbType != TbTypes.StraightTile && e.TbType != TbTypes.TTurnTile && e.TbType != TbTypes.Building && e.TbType != TbTypes.HutBuilder && e.TbType != TbTypes.Trap)
                .Select(
                        e =>
                        new Technology(e.TbType)
                            {
                                CatalogId = e.TowerBuildingId,
                                MainHallLevel = e.TowerHouseLevel,
                                Amount = e.Quantity,
                                MaxUpgradeLevel = e.MaxUpgradeLevel
                            }).ToList();

            return technologies;
        }

        public static IEnumerable<Technology> GetRoadStraightTechnologies(IEnumerable<SequenceItemContainer> containers)
        {
            // Containers that share type, catalog id, max upgrade level and main hall level
            // collapse into one entry. Example: two straight road containers with catalog id 5,
            // equal levels and quantities 3 and 4 give one technology with Amount 7. A different
            // MainHallLevel keeps them apart.
            return
                containers.Where(e => e.TbType == TbTypes.StraightTile)
                          .GroupBy(x => new { x.TbType, x.TowerBuildingId, x.MaxUpgradeLevel, x.TowerHouseLevel })
                          .Select(
                                  group =>
                                  new Technology(group.Key.TbType)
                                      {
                                          CatalogId = group.Key.TowerBuildingId,
                                          MainHallLevel = group.Key.TowerHouseLevel,
                                          Amount = group.Sum(e => e.Quantity),
                                          MaxUpgradeLevel = group.Key.MaxUpgradeLevel
                                      })
                          .ToList();
        }

        public static IEnumerable<Technology> GetRoadTurnTechnologies(IEnumerable<SequenceItemContainer> containers)
        {
            // Same grouping as for straight roads, applied to turns.
            return
                containers.Where(e => e.TbType == TbTypes.LTurnTile)
                          .GroupBy(x => new { x.TbType, x.TowerBuildingId, x.MaxUpgradeLevel, x.TowerHouseLevel })
                          .Select(
                                  group =>
                                  new Technology(group.Key.TbType)
                                      {
                                          CatalogId = group.Key.TowerBuildingId,
                                          MainHallLevel = group.Key.TowerHouseLevel,
                                          Amount = group.Sum(e => e.Quantity),
                                          MaxUpgradeLevel = group.Key.MaxUpgradeLevel
                                      })
                          .ToList();
        }

        public static IEnumerable<Technology> GetRoadThreeWayCrossTechnologies(IEnumerable<SequenceItemContainer> containers)
        {
            // Same grouping as for straight roads, applied to three-way crossings.
            return
                containers.Where(e => e.TbType == TbTypes.TTurnTile)
                          .GroupBy(x => new { x.TbType, x.TowerBuildingId, x.MaxUpgradeLevel, x.TowerHouseLevel })
                          .Select(
                                  group =>
                                  new Technology(group.Key.TbType)
                                      {
                                          CatalogId = group.Key.TowerBuildingId,
                                          MainHallLevel = group.Key.TowerHouseLevel,
                                          Amount = group.Sum(e => e.Quantity),
                                          MaxUpgradeLevel = group.Key.MaxUpgradeLevel
                                      })
                          .ToList();
        }

        /// <summary>
        /// Matches buildings with catalog and returns technologies
        /// </summary>
        public static IEnumerable<Technology> GetTrapsTechnologies(IEnumerable<SequenceItemContainer> sequenceItemContainers, TrapsDataCatalogEntryContainer[] trapsContainers)
        {
            // Lookup list for the join. Each entry carries only the trap type and the catalog id
            // used as the key.
            var traps = trapsContainers.Select(t => new Technology(t.TrapContainer.TrapType) { CatalogId = t.TowerBuildingId }).ToList();
            // Inner join on catalog id. A Trap container whose TowerBuildingId has no trap
            // catalog entry is dropped, and two catalog entries with the same id yield two
            // technologies for one container. The type comes from the catalog trap; counts and
            // levels come from the container.
            return sequenceItemContainers.Where(e => e.TbType == TbTypes.Trap)
                .Join(traps, outer => outer.TowerBuildingId, tr => tr.CatalogId, (outer, tr) =>
                new Technology(tr.Type)
                {
                    CatalogId = outer.TowerBuildingId,
                    Amount = outer.Quantity,
                    MainHallLevel = outer.TowerHouseLevel,
                    MaxUpgradeLevel = outer.MaxUpgradeLevel
                }).ToList();
        }
    }
}

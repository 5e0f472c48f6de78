/*
 * Holds the raid's building list that the achievement checks read, plus a per-building model with
 * its client id, type and visited flag.
 */
using System.Collections.Generic;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.Mechanics.Raid.Advancement
{
    public sealed class RaidAdvancementContext
    {
        public ICollection<RaidBuildingModel> Buildings
        {
            get;
            set;
        }
    }

    public sealed class RaidBuildingModel
    {
        public bool IsVisited;
        public int ClientId;
        public TbTypes BuildingType;

        /// <summary>
        /// Only gold and mana storages count as storages for the storage achievements.
        /// </summary>
        public bool IsStorage
        {
            get
            {
                return BuildingType == TbTypes.GoldStorage || BuildingType == TbTypes.ManaStorage;
            }
        }
    }
}

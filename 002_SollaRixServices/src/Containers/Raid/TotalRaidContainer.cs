/*
 * Gathers the whole outcome of one raid in a single message. It holds the attacker and raid ids,
 * distance and time, stars, rating and experience gained, and the champions used. It also holds
 * the looted buildings, the resource layout and command frames, roadblock tiles, the attacker's
 * gold, mana, energy and town hall data, the champion graves, the common map, and the revenge flag
 * and raid class. Only RaidId and the status pair are properties; the rest are public fields,
 * which AllPublic serializes as well.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public sealed class TotalRaidContainer : IContainer
    {
        public int RaidId { get; set; }

        public int PlayerId;

        public float DistanceTraveled;

        public float SpentTime;

        public int StarsAmount;

        public int ObtainedRating;

        public int ObtainedExpirience;

        public int[] UsedChampions;

        /// <summary>
        /// The list and array members start null and are not created here, so readers must check
        /// for null before iterating.
        /// </summary>
        public List<RobberryContainer> LootedBuildings;

        public ReplayResourcesListContainer Resources;

        public ReplayCommandFramesListContainer Commands;

        public Tile[] RoadblockTiles;

        public int AttackerTownHallCatalogId;

        public int AvailableGold;

        public int AvailableMana;

        public int TownHallGold;

        public int TownHallMana;

        public int[] AvailableChampions;

        public List<int> DamagedBuildingsClientIds;

        public List<ChampionGraveContainer> ChampionGraves;

        public CommonMapContainer CommonMap;

        /// <summary>
        /// AttackerEnergy is a float, like SpentEnergyContainer.Energy, so fractional energy
        /// survives the round trip.
        /// </summary>
        public float AttackerEnergy;

        public float AttackerMaxEnergy;

        public int AttackerTownHallLevel;

        public bool IsRevenge;

        public RaidClass RaidClass;
        
        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}

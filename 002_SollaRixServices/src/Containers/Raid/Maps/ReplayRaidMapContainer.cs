/*
 * Holds what a raid replay needs: the RaidId, attacker and defender info, the resource list and
 * the command frames to re-run. It also carries looted buildings, available and town hall gold and
 * mana, roadblock tiles, used and available champion ids, and the common map. protobuf-net numbers
 * these members in name order, so adding or renaming one changes the tags of the members after it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Replay;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Maps {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayRaidMapContainer : IContainer {
        public int RaidId { get; set; }
        public ReplayPlayerInfoContainer Attacker { get; set; }
        public ReplayPlayerInfoContainer Defender { get; set; }
        public ReplayResourcesListContainer Resources { get; set; }
        /// <summary>
        /// Each frame in Commands holds base-typed commands whose concrete subtype survives
        /// serialization through the base's ProtoInclude tags.
        /// </summary>
        public ReplayCommandFramesListContainer Commands { get; set; }
        
        public List<RobberryContainer> LootedBuildings { get; set; }

        public int AvailableGold { get; set; }
        public int AvailableMana { get; set; }

        public int TownHallGold { get; set; }
        public int TownHallMana { get; set; }

        public Tile[] RoadblockTiles { get; set; }

        /// <summary>
        /// Plain int arrays of champion ids; a null array and an empty one serialize identically.
        /// </summary>
        public int[] UsedChampions { get; set; }
        public int[] AvailableChampions { get; set; }

        public CommonMapContainer CommonMap { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

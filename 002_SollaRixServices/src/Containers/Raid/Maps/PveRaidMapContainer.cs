/*
 * Raid map for a PvE map named by MapId and MapName. It carries the map's gold and mana, a
 * MapFormats.v4 Map, and the completed and in-development tower building lists.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Services.Containers.Raid.Maps {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class PveRaidMapContainer : IContainer {
        public int MapId { get; set; }
        public String MapName { get; set; }

        public int MapGold { get; set; }
        public int MapMana { get; set; }

        /// <summary>
        /// Uses the v4 Map type, not the CommonMapContainer that the player and replay map
        /// containers carry.
        /// </summary>
        public Map Map { get; set; }
        public TBBuiltListContainer BuiltList { get; set; }
        public TBDevListContainer DevList { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

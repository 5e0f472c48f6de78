/*
 * Snapshot of a player's raid map. It holds the player's id, login, rating, level and optional
 * clan, the gold and mana on the map, and the shared CommonMapContainer layout.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Maps {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class PlayerRaidMapContainer : IContainer {
        public int PlayerId { get; set; }
        public String PlayerLogin { get; set; }
        public int PlayerRating { get; set; }
        public int PlayerLevel { get; set; }
        /// <summary>
        /// Nullable, so a player with no clan id leaves it null and protobuf-net writes no field
        /// for it.
        /// </summary>
        public int? PlayerClanId { get; set; }

        public int MapGold { get; set; }
        public int MapMana { get; set; }

        public CommonMapContainer CommonMap { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

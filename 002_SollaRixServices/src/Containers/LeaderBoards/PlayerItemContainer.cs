/*
 * Describes one leaderboard row: player id, rank and its change, level, nickname, clan and rating.
 * It is also a container on its own, so it keeps its own DebugMessage and OpResult even when it is
 * nested in a list.
 */
using System;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using ProtoBuf;

namespace SollaRix.Services.Containers.LeaderBoards
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerItemContainer : IContainer
    {
        public int Id { get; set; }
        public int Rank { get; set; }
        public int RankDelta { get; set; }
        public int Level { get; set; }
        public string Nickname { get; set; }
        public string ClanName { get; set; }
        public int Rating { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

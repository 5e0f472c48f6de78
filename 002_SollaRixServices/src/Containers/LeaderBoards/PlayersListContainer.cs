/*
 * Holds leaderboard rows as a list of PlayerItemContainer. Each row keeps its own DebugMessage and
 * OpResult in addition to the pair at the list level.
 */
using System;
using System.Collections.Generic;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using ProtoBuf;

namespace SollaRix.Services.Containers.LeaderBoards
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayersListContainer : IContainer
    {
        public List<PlayerItemContainer> PlayerItemContainers { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Request that names one player by PlayerId, along with the shared DebugMessage and OpResult;
 * PlayerId stays 0 if it is never set.
 */
using System;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using ProtoBuf;

namespace SollaRix.Services.Containers.LeaderBoards
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerToViewRequestContainer : IContainer
    {
        public int PlayerId { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Opponent query whose only payload is the ReplenishResources flag.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.OpponentElection
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class OpponentQueryContainer : IContainer
    {
        /// <summary>
        /// False is the default, and protobuf-net skips default values, so an unset flag and false
        /// arrive the same.
        /// </summary>
        public bool ReplenishResources { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

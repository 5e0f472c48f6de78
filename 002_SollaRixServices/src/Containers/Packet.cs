/*
 * Batches several command items into one message, each carrying its own operation type and
 * container.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Packet : IContainer
    {
        /// <summary>
        /// A null array and an empty array produce the same bytes, so a receiver may read back
        /// null.
        /// </summary>
        public PacketCmdItem[] PacketCmdItems { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

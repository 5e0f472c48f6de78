/*
 * One entry of a Packet. Container holds the payload, OperationType names the operation, and
 * ControlByte travels with them.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PacketCmdItem : IContainer
    {
        public IContainer Container { get; set; }

        public OperationTypes OperationType { get; set; }
        /// <summary>
        /// A single unsigned byte, so it holds only values from 0 to 255.
        /// </summary>
        public byte ControlByte { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

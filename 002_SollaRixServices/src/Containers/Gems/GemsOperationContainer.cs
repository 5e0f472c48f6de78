/*
 * Carries a gem deposit amount with the usual DebugMessage and OpResult; these three public
 * properties make up its whole protobuf-net contract.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Gems
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GemsOperationContainer : IContainer
    {
        public int ToDeposit { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Carries a single RaidId in a revenge-opponent request. protobuf-net serializes every public
 * member and numbers them by name order, so renaming a member shifts its tag.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.OpponentElection
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class GetRevengeOpponentRequestContainer : IContainer
    {
        public int RaidId { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Reply to the revenge-opponent request. Alongside a Result code it carries a
 * PlayerRaidMapContainer Map and a TimeSpan ShieldRemains, plus the DebugMessage and OpResult
 * pair.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.OpponentsElection;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.OpponentElection
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class GetRevengeOpponentResponseContainer : IContainer
    {
        public GetRevengeOpponentResponseResult Result { get; set; }

        /// <summary>
        /// Map and ShieldRemains sit beside Result, and nothing here ties them to a particular
        /// Result value.
        /// </summary>
        public PlayerRaidMapContainer Map { get; set; }
        public TimeSpan ShieldRemains { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Starts a raid, pairing a RaidId with the OpponentId it targets, plus the DebugMessage and
 * OpResult pair.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RaidStartContainer : IContainer {
        public int RaidId { get; set; }
        public int OpponentId { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

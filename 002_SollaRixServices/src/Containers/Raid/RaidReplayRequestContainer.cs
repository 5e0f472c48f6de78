/*
 * Requests the replay of the raid given by RaidId, with no other payload besides the DebugMessage
 * and OpResult pair.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RaidReplayRequestContainer : IContainer {
        public int RaidId { get; set; }

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

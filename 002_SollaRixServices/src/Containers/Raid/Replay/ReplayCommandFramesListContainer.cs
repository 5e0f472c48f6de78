/*
 * Ordered list of replay command frames. Items is a public field, which ImplicitFields.AllPublic
 * serializes just like the properties.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayCommandFramesListContainer : IContainer {
        public ReplayCommandsFrameContainer[] Items;

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

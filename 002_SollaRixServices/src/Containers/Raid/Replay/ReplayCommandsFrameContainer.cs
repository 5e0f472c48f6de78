/*
 * One replay frame: a Frame number and the commands recorded for it. The commands are held as the
 * base type, so each element keeps its exit, input or change-champion subtype through
 * serialization.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.Raid.Replay.Commands;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayCommandsFrameContainer : IContainer {
        public int Frame { get; set; }
        public ReplayRaidCommandContainerBase[] Commands;

        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

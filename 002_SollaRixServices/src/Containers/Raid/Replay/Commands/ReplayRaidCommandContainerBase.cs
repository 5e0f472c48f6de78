/*
 * Base type for replay commands. ProtoInclude tags 11, 12 and 13 let protobuf-net record whether
 * each serialized command is an exit, input or change-champion subtype.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay.Commands {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [ProtoInclude(11, typeof(ReplayRaidExitCommandContainer))]
    [ProtoInclude(12, typeof(ReplayRaidInputCommandContainer))]
    [ProtoInclude(13, typeof(ReplayRaidChangeChampionCommandContainer))]
    public class ReplayRaidCommandContainerBase : IContainer {
        public String DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Replay input command whose only data is an integer CommandType.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Raid.Replay.Commands {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayRaidInputCommandContainer : ReplayRaidCommandContainerBase {
        public Int32 CommandType;
    }
}

/*
 * Replay exit command with no fields of its own; its subtype tag alone carries the meaning.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Raid.Replay.Commands {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayRaidExitCommandContainer : ReplayRaidCommandContainerBase {
        
    }
}

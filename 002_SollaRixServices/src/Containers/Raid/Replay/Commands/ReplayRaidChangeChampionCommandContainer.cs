/*
 * Replay command for a champion switch: ChampionType names the champion as a string, and StartRun
 * is a flag sent with it.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Raid.Replay.Commands {
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class ReplayRaidChangeChampionCommandContainer : ReplayRaidCommandContainerBase {
        public String ChampionType;
        public Boolean StartRun;
    }
}

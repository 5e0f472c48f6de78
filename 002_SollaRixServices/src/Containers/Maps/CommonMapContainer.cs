/*
 * Describes one map as the client needs to build it: its name, owning player id, skybox, grid
 * size, finished and in-progress buildings, damaged building ids and champion grave locations. The
 * class is sealed, and its contract comes only from these public properties under protobuf-net's
 * implicit, name-ordered numbering.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Maps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class CommonMapContainer : IContainer
    {
        public string MapName { get; set; }
        public int PvePlayerId { get; set; }
        public string SkyboxType { get; set; }
        public IntVector2 Size { get; set; }
        public TbBuiltContainer[] BuiltBuildings { get; set; }
        public TBDevContainer[] DevBuildings { get; set; }
        public int[] DamagedBuildingsClientIds { get; set; }
        public ChampionGraveLocationContainer[] ChampionGraves { get; set; }

        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Returns the map catalogue as MapGeneralInfoContainer summaries rather than full maps, with one
 * DebugMessage and OpResult for the whole reply.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Maps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MapNamesListContainer : IContainer
    {
        public MapGeneralInfoContainer[] MapNames { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

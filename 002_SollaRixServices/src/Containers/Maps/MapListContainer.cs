/*
 * Returns several maps at once as an array of MapContainer, each still holding its full Map, with
 * one DebugMessage and OpResult for the whole reply.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Maps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MapListContainer : IContainer
    {
        public MapContainer[] Maps { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

/*
 * Older map payload that wraps a whole Map object together with its name, owning player id and
 * free tile count. It is marked Obsolete, yet MapListContainer still carries arrays of it.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Services.Containers.Maps
{
    [Serializable]
    [Obsolete]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MapContainer : IContainer
    {
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }

        public Map Map { get; set; }
        public string MapName { get; set; }
        public int PvePlayerId { get; set; }
        public int FreeTilesQuantity { get; set; }
    }
}

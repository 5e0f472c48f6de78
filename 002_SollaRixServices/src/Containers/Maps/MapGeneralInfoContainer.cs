/*
 * Summary of one map for listings: id, name, gold and mana, CompaignOrder and stars. MapId,
 * MapName, Gold and Mana are plain fields, and AllPublic serializes them just like the properties.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Maps
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class MapGeneralInfoContainer : IContainer
    {
        public int MapId;
        public string MapName;
        public int Gold;
        public int Mana;
        public int CompaignOrder { get; set; }
        public int StarsAmount { get; set; }

        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

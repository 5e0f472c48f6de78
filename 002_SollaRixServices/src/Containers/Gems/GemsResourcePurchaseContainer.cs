/*
 * Describes buying a share of one resource type with gems, pairing ResourcePercent and GemsAmount
 * with ResourceType. Because the class is sealed, no subtype can add members to this contract.
 */
using System;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using ProtoBuf;

namespace SollaRix.Services.Containers.Gems
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public sealed class GemsResourcePurchaseContainer : IContainer
    {
        public float ResourcePercent { get; set; }
        public int GemsAmount { get; set; }
        public ResourceTypes ResourceType { get; set; }
        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }
    }
}

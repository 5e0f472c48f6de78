/*
 * Describes one resource placed on a replay map: its type and amount, grid position, a one-byte
 * rotation, owner catalog and client ids, and a layout string.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay
{
    /// <summary>
    /// Public fields, not only properties, are serialized under ImplicitFields.AllPublic, so each
    /// field here goes on the wire.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public sealed class ReplayResourcesItemContainer : IContainer
    {
        public ResourceTypes ResourceType;
        public int ResourceAmount;
        public IntVector2 Position;
        public byte Rotation;
        public int OwnerCatalogId;
        public int OwnerClientId;
        public string LayoutType;

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}

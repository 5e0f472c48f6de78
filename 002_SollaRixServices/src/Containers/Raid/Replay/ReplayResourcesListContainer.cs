/*
 * Wraps an array of resource item containers so that a whole replay resource set travels as one
 * message with one shared status pair.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid.Replay
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public sealed class ReplayResourcesListContainer : IContainer
    {
        /// <summary>
        /// The array's element order is kept on the wire as repeated entries.
        /// </summary>
        public ReplayResourcesItemContainer[] Items;
        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}

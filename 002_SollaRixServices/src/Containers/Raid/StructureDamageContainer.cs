/*
 * Reports damage to one building, chosen by its client id, with a flag that says whether it is
 * damaged.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Raid
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    [Serializable]
    public sealed class StructureDamageContainer : IContainer
    {
        /// <summary>
        /// False is the C# default, so a message that never sets the flag reads as not damaged.
        /// </summary>
        public bool IsDamaged { get; set; }

        /// <summary>
        /// ClientId building to damage;
        /// </summary>
        public int ClientId { get; set; }

        #region Implementation of IContainer

        public string DebugMessage { get; set; }

        public OperationResult OpResult { get; set; }

        #endregion
    }
}

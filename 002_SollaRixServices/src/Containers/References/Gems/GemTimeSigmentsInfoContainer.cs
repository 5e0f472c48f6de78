/*
 * Wraps a list of GemTimeSigmentItemContainer steps so the whole gem time price table travels in
 * one message with its own result fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Gems
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class GemTimeSigmentsInfoContainer : IContainer
    {
		/// <summary>
		/// protobuf-net does not write an empty list, so after deserialization an empty table
		/// arrives as null rather than as a list with zero entries.
		/// </summary>
		public List<GemTimeSigmentItemContainer> GemTimeSigmentItemContainers { get; set; }

        #region IContainer members 

        public string DebugMessage { get; set; }
        public OperationResult OpResult { get; set; }

        #endregion
    }
}

/*
 * Carries an array of SequenceItemContainer steps with the shared debug text and result status.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Sequences
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class SequenceItemListContainer : IContainer
	{
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		/// <summary>
		/// Each element is a SequenceItemContainer, so every step also carries its own DebugMessage
		/// and OpResult.
		/// </summary>
		public SequenceItemContainer[] SequenceItemListContainers { get; set; }
	}
}

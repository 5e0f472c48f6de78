/*
 * Describes one gem price step as a protobuf message: an Id, a TimeSpan and a Gems count, plus the
 * IContainer debug text and result status.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Gems
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class GemTimeSigmentItemContainer : IContainer
	{
		public int Id { get; set; }
		public TimeSpan TimeSpan { get; set; }
		public int Gems { get; set; }

		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
	}
}

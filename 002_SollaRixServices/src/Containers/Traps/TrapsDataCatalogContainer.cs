using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// The trap catalog as one message.
	/// </summary>
	[Serializable, ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TrapsDataCatalogContainer : BaseContainer
	{
		public TrapsDataCatalogEntryContainer[] Entries { get; set; }
	}
}

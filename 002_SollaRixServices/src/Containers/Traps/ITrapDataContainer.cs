/*
 * Contract for trap data containers; TrapType is marked ProtoIgnore, so it is never serialized.
 */
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Traps
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public interface ITrapDataContainer : IContainer
	{
		[ProtoIgnore]
		TrapType TrapType { get; }
	}
}

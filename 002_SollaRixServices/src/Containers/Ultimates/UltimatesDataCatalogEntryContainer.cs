/*
 * Catalog entry pairing an ultimate's id and display texts with its tuning container, using fixed
 * protobuf tags 1 to 5.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Ultimates
{
	[Serializable]
	[ProtoContract]
	public sealed class UltimatesDataCatalogEntryContainer : BaseContainer
	{
		#region Fields

		[ProtoMember(1)]
		public int Id;

		[ProtoMember(2)]
		public string Name;

		[ProtoMember(3)]
		public string Description;

		[ProtoMember(4)]
		public string Icon;

		/// <summary>
		/// DynamicType stores the concrete class, so any IUltimateDataContainer implementation
		/// deserializes back as itself.
		/// </summary>
		[ProtoMember(5, DynamicType = true)]
		public IUltimateDataContainer UltimateContainer;

		#endregion
	}
}

using System;
using ProtoBuf;

namespace SollaRix.Services.Containers.Traps
{
	[Serializable]
	[ProtoContract]
	public sealed class TrapsDataCatalogEntryContainer : BaseContainer
	{
		#region Fields

		/// <summary>
		/// Catalog id of the building this trap entry belongs to.
		/// </summary>
		[ProtoMember(1)]
		public int TowerBuildingId;

		/// <summary>
		/// The concrete type name is written with the value, so renaming or moving a trap
		/// container class breaks reading.
		/// </summary>
		[ProtoMember(2, DynamicType = true)]
		public ITrapDataContainer TrapContainer;

		#endregion
	}
}

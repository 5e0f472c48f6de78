/*
 * Catalog data for one building level, sent with protobuf-net. ImplicitFields.AllPublic makes
 * every public property a field and numbers the tags in alphabetical order of the member names.
 * Adding, removing or renaming a property therefore shifts the tags of the members that sort after
 * it, and a peer built with the old layout misreads them.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Catalog
{
	/// <summary>
	/// One building at one level. NextLevelId points to the entry for the following level; a
	/// negative value marks the top level.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TbCatalogItemContainer : IContainer
	{
		public int TowerBuildingId { get; set; }
		public int NextLevelId { get; set; }
		public TbTypes TowerBuildingType { get; set; }
		public int Level { get; set; }
		public string Name { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Icon { get; set; }
		public bool IsDestructable { get; set; }
		public bool IsRotatable { get; set; }

		public ResourceTypes BuildPriceResourceType { get; set; }
		public int BuildPrice { get; set; }
		/// <summary>
		/// The TimeSpan values go through protobuf-net's own TimeSpan encoding, not as plain
		/// seconds.
		/// </summary>
		public TimeSpan BuildTime { get; set; }
		public int BoostPrice { get; set; }
		public TimeSpan BoostTime { get; set; }
		public TimeSpan RepairTime { get; set; }
		public int RechargePrice { get; set; }
		public int ExpirienceGained { get; set; }
		public float DefenceRating { get; set; }

		public ResourceTypes ResourceType { get; set; }
		public int ResourceCapacity { get; set; }
		public int ResourceProductionRate { get; set; }
		public int GoldCapacity { get; set; }
		public int ManaCapacity { get; set; }

		public float MaxEnergy { get; set; }
		public float EnergyRestoreSpeed { get; set; }
		public float EnergyMinBurnSpeed { get; set; }
		public int OpponentLookupPrice { get; set; }

		#region IContainer members
		/// <summary>
		/// DebugMessage and OpResult come from IContainer; in replies, OpResult carries the outcome
		/// that subscribers check.
		/// </summary>
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

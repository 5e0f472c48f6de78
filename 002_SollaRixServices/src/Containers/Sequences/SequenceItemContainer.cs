/*
 * Describes one step of a tower-building sequence: the building by TowerBuildingId and TbType, a
 * Quantity, its SequenceIndex, and the TowerHouseLevel and MaxUpgradeLevel stored with it.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Sequences
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class SequenceItemContainer : IContainer
	{
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		public int Id { get; set; }
		public int TowerBuildingId { get; set; }
		public int Quantity { get; set; }
		/// <summary>
		/// SequenceIndex is a plain int; nothing here keeps indexes unique or in a range.
		/// </summary>
		public int SequenceIndex { get; set; }
		public int TowerHouseLevel { get; set; }
		public int MaxUpgradeLevel { get; set; }
		/// <summary>
		/// protobuf-net writes TbTypes as its underlying numeric value.
		/// </summary>
		public TbTypes TbType { get; set; }
	}
}

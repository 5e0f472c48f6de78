using System;
using ProtoBuf;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Completed
{
	/// <summary>
	/// A finished building on the map. TowerBuildingServerId is its catalog id, TowerBuildingClientId
	/// its id on the map.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TbBuiltContainer : IContainer
	{
		public int TowerBuildingServerId { get; set; }
		public int TowerBuildingClientId { get; set; }
		public TbTypes TbType { get; set; }
		public ResourceTypes ResourceType { get; set; }
		public int Amount { get; set; }
		public IntVector2 Position { get; set; }
		public byte Rotation { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Develop
{
	/// <summary>
	/// Request to place a new building: the catalog id, its id on the map and where it stands.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TBDevProccesContainer : IContainer
	{
		public int TowerBuildingCatalogId { get; set; }
		public int ClientId { get; set; }
		public IntVector2 Position { get; set; }
		public byte Rotation { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

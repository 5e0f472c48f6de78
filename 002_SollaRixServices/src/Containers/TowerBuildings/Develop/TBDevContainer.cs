using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Develop
{
	/// <summary>
	/// A building under construction or upgrade. TowerBuildingId is the catalog id of the level being
	/// built, ClientId its id on the map.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TBDevContainer : IContainer
	{
		public int TowerBuildingId { get; set; }
		public int ClientId { get; set; }
		public TbOperations TbOperation { get; set; }
		public TimeSpan BuildTimeElapsed { get; set; }
		public TimeSpan BuildTimeRemains { get; set; }
		public int Amount { get; set; }
		public IntVector2 Position { get; set; }
		public byte Rotation { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

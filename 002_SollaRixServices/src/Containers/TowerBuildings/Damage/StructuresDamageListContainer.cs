/*
 * Server report of damaged buildings; once the client has restored them,
 * NotifyDamagedBuildingsReceived tells the server to clear its list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Damage
{
	/// <summary>
	/// Map ids of the buildings damaged in raids.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class StructuresDamageListContainer : IContainer
	{
		/// <summary>
		/// Map ids, matched against TowerBuildingClientId rather than catalog ids; null when empty.
		/// </summary>
		public List<int> DamagedBuildingsClientIds { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

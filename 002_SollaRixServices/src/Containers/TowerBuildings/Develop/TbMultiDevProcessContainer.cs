/*
 * Batches an edit session's placements and moves; Upgrade sends a single upgrade in it as one
 * entry with an empty move list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Develop
{
	/// <summary>
	/// Several placements and moves sent as one request.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TbMultiDevProcessContainer : IContainer
	{
		public List<TBDevProccesContainer> TbDevProccesContainers { get; set; }
		public List<TBMoveContainer> TBMoveContainers { get; set; }
		/// <summary>
		/// Applies to the request as a whole, since the entries carry no flag of their own.
		/// </summary>
		public bool ReplenishMissingResources { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

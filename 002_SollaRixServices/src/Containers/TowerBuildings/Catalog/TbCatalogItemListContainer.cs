/*
 * One array holds the catalog's level entries.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Catalog
{
	/// <summary>
	/// The building catalog as one message.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TbCatalogItemListContainer : IContainer
	{
		/// <summary>
		/// protobuf-net writes nothing for an empty array and reads that back as null, so check for
		/// null first.
		/// </summary>
		public TbCatalogItemContainer[] MinesTable { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

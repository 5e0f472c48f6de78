/*
 * Wraps the list of finished buildings so that the map travels as one message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.TowerBuildings.Completed
{
	/// <summary>
	/// The finished buildings of a map as one message.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class TBBuiltListContainer : IContainer
	{
		/// <summary>
		/// An empty list arrives as null through protobuf-net, so readers check for null first.
		/// </summary>
		public List<TbBuiltContainer> TbBuiltContainers { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

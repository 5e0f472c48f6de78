/*
 * Bundles ShieldEntryContainer offers into one array for transport with the shared IContainer
 * result fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Shield
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class ShieldListContainer : IContainer
	{
		public ShieldEntryContainer[] ShieldEntryContainers { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

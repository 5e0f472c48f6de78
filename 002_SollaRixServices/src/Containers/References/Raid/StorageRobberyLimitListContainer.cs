/*
 * Groups StorageRobberyLimitEntryContainer rows into one array message with the shared result
 * fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Raid
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class StorageRobberyLimitListContainer : IContainer
	{
		/// <summary>
		/// Entries is a public field, not a property; AllPublic still serializes it, and an empty
		/// array comes back as null.
		/// </summary>
		public StorageRobberyLimitEntryContainer[] Entries;
		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}

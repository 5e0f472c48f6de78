/*
 * Holds one row of storage robbery limits for a TownHallLevel: a float multiplier AmountMul and an
 * integer cap MaxResourceCount.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Raid
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class StorageRobberyLimitEntryContainer : IContainer
	{
		public int TownHallLevel { get; set; }
		/// <summary>
		/// AmountMul is a float, so values such as 0.1 are stored as the nearest binary fraction,
		/// not exactly.
		/// </summary>
		public float AmountMul { get; set; }
		public int MaxResourceCount { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion

	}
}

/*
 * Describes one shield offer: Id, Title, price in gems, and two TimeSpan values, DurationSpan and
 * CooldownSpan, plus the IContainer fields.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.References.Shield
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class ShieldEntryContainer : IContainer
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public int PriceInGems { get; set; }
		/// <summary>
		/// Both spans are separate TimeSpan members; nothing here relates DurationSpan to
		/// CooldownSpan or checks that either is positive.
		/// </summary>
		public TimeSpan DurationSpan { get; set; }
		public TimeSpan CooldownSpan { get; set; }
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
	}
}

/*
 * Missile settings for the ballista, sent with protobuf-net; the tags follow the alphabetical
 * order of public member names: Damage, DebugMessage, DefenceRatingFactor, MaxDistance, OpResult,
 * Speed.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// A missile fired by the ballista. The launcher fills it from its own settings.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class BallistaMissileContainer : ITrapDataContainer
	{
		#region fields

		[DesignField]
		public float Damage;

		[DesignField]
		public float MaxDistance;

		[DesignField]
		public float Speed;

		[DesignField]
		public float DefenceRatingFactor;

		#endregion fields

		#region interface ITrapDataContainer

		/// <summary>
		/// TrapType is fixed by the class and left off the wire, so the receiver knows the trap
		/// only from the message type.
		/// </summary>
		[ProtoIgnore]
		public TrapType TrapType
		{
			get { return TrapType.BallistaMissle; }
		}

		#endregion interface ITrapDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

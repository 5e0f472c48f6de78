/*
 * Launcher settings of the ballista and of the missiles it fires. Tags follow the alphabetical
 * order of public member names, so DebugMessage and DefenceRatingFactor come first and OpResult
 * last; a new public member shifts every tag after its place in that order.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// Ballista launcher. The Missile* values are copied into each BallistaMissileContainer it fires.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class BallistaTrapContainer : ITrapDataContainer
	{
		#region fields

		[DesignField]
		public float LauncherDamage;

		[DesignField]
		public float LauncherShootingPeriod;

		[DesignField]
		public float MissileDamage;

		[DesignField]
		public float MissileMaxDistance;

		[DesignField]
		public float MissileSpeed;

		[DesignField]
		public float DefenceRatingFactor;

		#endregion fields

		#region interface ITrapDataContainer

		/// <summary>
		/// Not serialized; the class fixes the value.
		/// </summary>
		[ProtoIgnore]
		public TrapType TrapType
		{
			get { return TrapType.Ballista; }
		}

		#endregion interface ITrapDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

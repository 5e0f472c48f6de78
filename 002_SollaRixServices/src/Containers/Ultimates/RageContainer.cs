/*
 * Designer-set tuning for the Rage ultimate. Protobuf-net numbers implicit members alphabetically,
 * so renaming or adding a member can shift existing tags. UltimateType and the cooldown TimeSpan
 * are derived and marked ProtoIgnore.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Ultimates
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class RageContainer : IUltimateDataContainer
	{
		#region fields

		/// <summary>
		/// Время восстановления после использования
		/// </summary>
		[DesignField]
		public float CoolDownTime;

		[DesignField]
		public float MaxUltimateDuration;

		/// <summary>
		/// The only integer among the tuning values; the others are floats.
		/// </summary>
		[DesignField]
		public int HealthIncreaceValue;

		[DesignField]
		public float SpeedIncreaceValue;

		[DesignField]
		public float SpeedMaxValue;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.Rage; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// Cooldown in seconds; for example, 30 gives 00:00:30.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

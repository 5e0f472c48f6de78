/*
 * Designer-set motion and cooldown tuning for the ShieldRush ultimate, serialized implicitly by
 * protobuf-net. UltimateType is fixed to ShieldRush and the cooldown TimeSpan is derived, both
 * marked ProtoIgnore.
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
	public sealed class ShieldRushContainer : IUltimateDataContainer
	{
		#region fields

		/// <summary>
		/// Время восстановления после использования
		/// </summary>
		[DesignField]
		public float CoolDownTime;

		/// <summary>
		/// Максимальная дистанция рывка
		/// </summary>
		[DesignField]
		public float MaxDistance;

		/// <summary>
		/// Стартовая скорость
		/// </summary>
		[DesignField]
		public float StartSpeed;

		/// <summary>
		/// Ускорения торможения
		/// </summary>
		[DesignField]
		public float BrakingAcceleration;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.ShieldRush; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// CoolDownTime is taken as seconds, so a value of 0.5 yields 500 milliseconds.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		/// <summary>
		/// DebugMessage and OpResult fulfil IContainer; as public read-write properties, they also
		/// fall under ImplicitFields.AllPublic.
		/// </summary>
		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

/*
 * Designer-set tuning for the TimeDilation ultimate: a cooldown, a duration and a time-scale
 * factor, all floats. The interface members return the fixed TimeDilation type and a TimeSpan
 * built from CoolDownTime, and ProtoIgnore keeps both out of the protobuf data.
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
	public sealed class TimeDilationContainer : IUltimateDataContainer
	{
		#region fields

		/// <summary>
		/// Время восстановления после использования
		/// </summary>
		[DesignField]
		public float CoolDownTime;

		[DesignField]
		public float Duration;

		[DesignField]
		public float TimeScaleFactor;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.TimeDilation; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// Converts seconds to a TimeSpan; for example, 8 gives 00:00:08.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

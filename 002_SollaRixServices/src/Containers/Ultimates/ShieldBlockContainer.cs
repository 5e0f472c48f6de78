/*
 * Designer-set tuning for the ShieldBlock ultimate, holding only a cooldown. The ultimate type is
 * fixed and the cooldown TimeSpan is computed, and ProtoIgnore excludes both from serialization.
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
	public sealed class ShieldBlockContainer : IUltimateDataContainer
	{
		#region fields

		/// <summary>
		/// Время восстановления после использования
		/// </summary>
		[DesignField]
		public float CoolDownTime;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.ShieldBlock; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// This is an explicit implementation, so the TimeSpan is reachable only through
			// IUltimateDataContainer; a stored 4 gives 00:00:04.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

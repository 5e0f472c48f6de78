/*
 * Designer-set tuning for the Invisibility ultimate, serialized by protobuf-net from its public
 * members. The fixed UltimateType and the TimeSpan cooldown are computed on read and excluded with
 * ProtoIgnore.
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
	public sealed class InvisibilityContainer : IUltimateDataContainer
	{
		#region fields

		[DesignField]
		public float CoolDownTime;

		[DesignField]
		public float Duration;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.Invisibility; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// Reads CoolDownTime as seconds; for example, 2.5 gives a 2.5-second TimeSpan.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

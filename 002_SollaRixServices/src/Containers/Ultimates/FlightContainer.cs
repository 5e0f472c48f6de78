using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Ultimates
{
	/// <summary>
	/// Protobuf tags come from the alphabetical order of the public member names. No caller reads a
	/// setting of this ultimate beyond its cooldown.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class FlightContainer : IUltimateDataContainer
	{
		#region fields

		[DesignField]
		public float CoolDownTime;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			get { return UltimateType.Flight; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			// CoolDownTime is in seconds.
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

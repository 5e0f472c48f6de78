/*
 * Flame tower trap settings: direct Damage plus a burn split into steps. Tags follow alphabetical
 * member order, with Damage first and OpResult last, so the three InfluenceStep members keep
 * adjacent tags.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// Flame tower. Burning deals InfluenceStepDamage every InfluenceStepDuration seconds,
	/// InfluenceStepsTotal times.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class FlametowerTrapContainer : ITrapDataContainer
	{
		#region fields

		[DesignField]
		public float Damage;

		[DesignField]
		public float InfluenceStepDamage;

		[DesignField]
		public float InfluenceStepDuration;

		/// <summary>
		/// An int, unlike the float settings, since it counts steps.
		/// </summary>
		[DesignField]
		public int InfluenceStepsTotal;

		#endregion fields

		#region interface ITrapDataContainer

		[ProtoIgnore]
		public TrapType TrapType
		{
			get { return TrapType.Flametower; }
		}

		#endregion interface ITrapDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

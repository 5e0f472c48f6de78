using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// Design settings of this trap. Tags follow the alphabetical order of the public member names.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class HiddenarrowsTrapContainer : ITrapDataContainer
	{
		#region fields

		[DesignField]
		public float Damage;

		#endregion fields

		#region interface ITrapDataContainer

		[ProtoIgnore]
		public TrapType TrapType
		{
			get { return TrapType.Hiddenarrows; }
		}

		#endregion interface ITrapDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

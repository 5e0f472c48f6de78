/*
 * Electroshocker trap settings, sent with protobuf-net under tags in alphabetical order of member
 * names.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Services.Containers.Traps
{
	/// <summary>
	/// Electroshockers. ShokingDuration is the stun time in seconds.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class ElectroshockersTrapContainer : ITrapDataContainer
	{
		#region fields

		[DesignField]
		public float Damage;

		/// <summary>
		/// Sorts after OpResult, so it holds the last tag; renaming it can move it ahead of
		/// OpResult and swap their tags.
		/// </summary>
		[DesignField]
		public float ShokingDuration;

		#endregion fields

		#region interface ITrapDataContainer

		[ProtoIgnore]
		public TrapType TrapType
		{
			get { return TrapType.Electroshockers; }
		}

		#endregion interface ITrapDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}

/*
 * Names a shield by Id in a single protobuf message, with the IContainer debug text and result
 * status.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Shield
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class ShieldProcessContainer : IContainer
	{
		public int Id { get; set; }
		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion

	}
}

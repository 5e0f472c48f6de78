/*
 * Response payload for a social network migration. It echoes the network and reports a
 * MigratePlayerResponseType result next to the generic operation result, so callers can check
 * both.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
	[Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
	public class MigratePlayerBySocialNetworkIdResponseContainer : Interfaces.IContainer
	{
		public MigratePlayerBySocialNetworkIdResponseContainer()
		{

		}

		public Enums.Credentials.SocialNetworks SocialNetwork { get; set; }
		public MigratePlayerResponseType Result { get; set; }
		public string DebugMessage { get; set; }
		public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
	}
}

/*
 * Request payload that names a social network account by network and string id, together with a
 * target player id in ToPlayerId. The response type echoes the network and adds a
 * MigratePlayerResponseType result.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
	[Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
	public class MigratePlayerBySocialNetworkIdRequestContainer : Interfaces.IContainer
	{
		public MigratePlayerBySocialNetworkIdRequestContainer()
		{

		}

		public Enums.Credentials.SocialNetworks SocialNetwork { get; set; }
		public string SocialNetworkId { get; set; }
		public int ToPlayerId { get; set; }
		public string DebugMessage { get; set; }
		public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
	}
}

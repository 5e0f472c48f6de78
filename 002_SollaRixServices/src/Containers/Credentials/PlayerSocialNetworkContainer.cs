/*
 * Pairs a social network with an account id on it, plus a debug message and an operation result.
 * Unlike the sibling containers, it has only the protobuf contract attribute and not the
 * Serializable attribute.
 */
using pbd = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
	[pbd::ProtoContract(ImplicitFields = pbd::ImplicitFields.AllPublic)]
	public class PlayerSocialNetworkContainer : Interfaces.IContainer
	{
		public PlayerSocialNetworkContainer()
		{

		}

		public Enums.Credentials.SocialNetworks SocialNetwork { get; set; }
		public string SocialNetworkId { get; set; }
		public string DebugMessage { get; set; }
		public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
	}
}

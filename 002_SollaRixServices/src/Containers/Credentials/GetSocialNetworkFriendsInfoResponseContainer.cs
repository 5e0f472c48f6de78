/*
 * Response payload that returns FriendInfoContainer entries for one social network, along with a
 * debug message and an operation result.
 */
using System;
using System.Collections.Generic;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class GetSocialNetworkFriendsInfoResponseContainer : Interfaces.IContainer
    {
        public GetSocialNetworkFriendsInfoResponseContainer()
        {

        }

        public Enums.Credentials.SocialNetworks SocialNetwork { get; set; }
        /// <summary>
        /// May arrive null rather than empty, because protobuf-net writes no entries for an empty
        /// list and the constructor sets none.
        /// </summary>
        public List<FriendInfoContainer> Friends { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}

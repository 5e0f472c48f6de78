/*
 * Request payload that pairs one social network value with a list of string ids. Its response type
 * echoes the SocialNetwork field.
 */
using System;
using System.Collections.Generic;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class GetSocialNetworkFriendsInfoRequestContainer : Interfaces.IContainer
    {
        public GetSocialNetworkFriendsInfoRequestContainer()
        {

        }

        public Enums.Credentials.SocialNetworks SocialNetwork { get; set; }
        /// <summary>
        /// Null unless the sender sets it. An empty list is not written by protobuf-net and arrives
        /// as null.
        /// </summary>
        public List<string> SocialNetworkIds { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}

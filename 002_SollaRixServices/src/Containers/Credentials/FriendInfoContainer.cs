/*
 * Describes one friend entry: an int Id, a name, a string FriendId, a rating, a debug message and
 * an operation result. GetSocialNetworkFriendsInfoResponseContainer returns a list of these, and
 * Id and FriendId stay separate fields.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Credentials
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class FriendInfoContainer : Interfaces.IContainer
    {
        public FriendInfoContainer()
        {

        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string FriendId { get; set; }
        public int Rating { get; set; }
        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
    }
}

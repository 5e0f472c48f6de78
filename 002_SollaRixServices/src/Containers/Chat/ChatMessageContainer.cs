/*
 * Holds one chat message with a player nickname, a timestamp and an operation result. protobuf-net
 * numbers public properties alphabetically, so renaming or adding one changes wire tags.
 */
using System;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Chat
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class ChatMessageContainer : Interfaces.IContainer
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before it fills the
        /// properties.
        /// </summary>
        public ChatMessageContainer()
        {

        }

        public DateTime DropDateTime { get; set; }
        public string DebugMessage { get; set; }
        public string PlayerNickname { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
        public string ChatMessage { get; set; }
    }
}

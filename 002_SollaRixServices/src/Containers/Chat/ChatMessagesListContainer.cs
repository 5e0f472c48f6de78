/*
 * Wraps a list of chat message containers with a debug message and an operation result in one
 * protobuf payload.
 */
using SollaRix.Services.Interfaces;
using System;
using System.Collections.Generic;
using pb = global::ProtoBuf;

namespace SollaRix.Services.Containers.Chat
{
    [Serializable, pb::ProtoContract(ImplicitFields = pb::ImplicitFields.AllPublic)]
    public class ChatMessagesListContainer : IContainer
    {
        public ChatMessagesListContainer()
        {

        }

        public string DebugMessage { get; set; }
        public SollaRix.Services.Enums.Network.OperationResult OpResult { get; set; }
        /// <summary>
        /// The constructor leaves this null, and protobuf-net writes nothing for an empty list, so
        /// a receiver may get null instead of an empty list.
        /// </summary>
        public List<ChatMessageContainer> ChatMessageContainerList { get; set; }
    }
}

/*
 * Relays chat traffic: outgoing messages and history requests go to the server on the Chat
 * channel. Both new messages and each history entry are raised through the single MessageReceived
 * event. A history reply that is not Ok triggers a new history request instead of any event.
 */
using System;
using System.Collections.Generic;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Chat;
using SollaRix.Services.Enums.Chat;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Client.Network.Handlers
{
    /// <summary>
    /// Receives chat messages and history for OperationTypes.Chat.
    /// </summary>
    public sealed class ChatHandler : INetworkHandler
    {
        /// <summary>
        /// Raised both for live messages and for each entry of a history reply, and nothing passed
        /// to subscribers tells the two apart.
        /// </summary>
        public event Action<ChatMessageContainer> MessageReceived;

        OperationTypes INetworkHandler.OperationType
        {
            get { return OperationTypes.Chat; }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // Read before the try, so a failure here is not caught by this handler.
            var opType = (ChatOpTypes) inc.ReadByte();
            try
            {
                // There is no default case, so unlisted sub-ops pass through silently with no log.
                switch (opType)
                {
                    case ChatOpTypes.SendMessage:
                        // The server's reply to SendMessage raises nothing, and its body is not
                        // read.
                        break;
                    case ChatOpTypes.NewMessage:
                        var message = NetworkLogic.GetObject<ChatMessageContainer>(inc);
                        MessageReceived.SafeInvoke(message);
                        break;
                    case ChatOpTypes.GetAllChat:
                        var history = NetworkLogic.GetObject<ChatMessagesListContainer>(inc);
                        // A non-Ok history reply sends another GetAllChat at once and returns, and
                        // this happens again for every further non-Ok reply.
                        if (history.OpResult != OperationResult.Ok)
                        {
                            GetChatHistory();
                            return;
                        }
                        List<ChatMessageContainer> messages = history.ChatMessageContainerList;
                        // A null list ends handling with no events, while an empty list simply
                        // raises none.
                        if (messages == null) return;
                        foreach (var msg in messages)
                        {
                            MessageReceived.SafeInvoke(msg);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                NetworkLog.HandlerException(opType, ex);
            }
        }

        public void SendMessage(string message)
        {
            var container = new ChatMessageContainer
            {
                ChatMessage = message
            };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Chat, (byte) ChatOpTypes.SendMessage, container, Channels.Chat);
        }

        public void GetChatHistory()
        {
            // An empty container is still sent as the body of the request.
            var container = new ChatMessageContainer();
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Chat, (byte) ChatOpTypes.GetAllChat, container, Channels.Chat);
        }
    }
}

/*
 * Handler for one chat operation type, whose OperationResponse reads the incoming Lidgren network
 * message.
 */
using Lidgren.Network;
using SollaRix.Services.Chat;

namespace Assets.Scripts.Client.Network.Chat.Handlers
{
    interface IChatHandler
    {
        NetworkChatOperations ChatOperationType { get; }
        void OperationResponse(NetIncomingMessage inc);
    }
}

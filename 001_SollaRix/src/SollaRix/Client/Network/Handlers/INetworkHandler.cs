/*
 * Handles an incoming Lidgren message as the response for the single operation type that the
 * handler declares.
 */
using Lidgren.Network;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Client.Network.Handlers
{
    /// <summary>
    /// Exchange of system messages.
    /// </summary>
    public interface INetworkHandler
    {
        OperationTypes OperationType { get; }

        void OperationResponse(NetIncomingMessage inc);
    }
}

/*
 * Requests the encryption configuration and passes the server's reply to subscribers. Unlike the
 * other handlers it reads no sub-op byte, so the whole message body is deserialized as the
 * container.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Chat;
using SollaRix.Services.Enums.Network;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
    public sealed class EncryptionHandler : INetworkHandler
    {
        public event Action<EncryptionConfigContainer> GetEncryptionConfigResponse;

        OperationTypes INetworkHandler.OperationType
        {
            get { return OperationTypes.GetEncryptionConfig; }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            try
            {
                var response = NetworkLogic.GetObject<EncryptionConfigContainer>(inc);
                // The validation result is discarded, so the event fires with the container
                // whatever it returns.
                NetworkLog.ValidateOpResult(response, OperationTypes.GetEncryptionConfig);
                GetEncryptionConfigResponse.SafeInvoke(response);
            }
            catch (Exception ex)
            {
                // Failures only go to the Unity console; no event is raised.
                Debug.LogException(ex);
            }
        }

        public void GetEncryptionConfig()
        {
            // Uses the overload that takes the operation first, with no sub-op and no body, and
            // sends on Channels.NoEncrypt rather than Main.
            NetworkLogic.SendToServer(OperationTypes.GetEncryptionConfig, NetDeliveryMethod.ReliableOrdered, Channels.NoEncrypt);
        }
    }
}

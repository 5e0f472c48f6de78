/*
 * Buys shields and reports when one ends. Purchase sends a ShieldProcessContainer holding only the
 * shield Id under OperationTypes.Shield. OperationResponse reads a ShieldOpTypes byte and, for
 * Purchase or IsEnded, reads a ShieldProcessContainer and raises PurchaseResponse or
 * EndedResponse.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers.Shield;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Shield;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
    public sealed class ShieldHandler : INetworkHandler
    {
        public event Action<ShieldProcessContainer> PurchaseResponse;

        public event Action<ShieldProcessContainer> EndedResponse;

        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.Shield;
            }
        }

        public void Purchase(int shieldId)
        {
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered,
				(byte)OperationTypes.Shield,
				(byte)ShieldOpTypes.Purchase,
				new ShieldProcessContainer
				{
                    Id = shieldId
				});
        }

        /// <summary>
        /// There is no try/catch here, so an exception thrown while reading the reply propagates to
        /// the caller of OperationResponse.
        /// </summary>
        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            var raidOpType = (ShieldOpTypes)inc.ReadByte();
            switch (raidOpType)
            {
                case ShieldOpTypes.Purchase:
                    {
                        var purchaseResponse = NetworkLogic.GetObject<ShieldProcessContainer>(inc);
                        // Non-Ok results are logged, and the event fires whatever the result.
                        purchaseResponse.ValidateOpResult(raidOpType);

                        PurchaseResponse.SafeInvoke(purchaseResponse);
                    }
                    break;
                // IsEnded uses the same ShieldProcessContainer as Purchase, but it arrives from the
                // server without a matching request from this class.
                case ShieldOpTypes.IsEnded:
                    {
                        var endedResponse = NetworkLogic.GetObject<ShieldProcessContainer>(inc);
                        endedResponse.ValidateOpResult(raidOpType);

                        EndedResponse.SafeInvoke(endedResponse);
                    }
                    break;
                // Unknown op bytes are logged and the message body is left unread.
                default:
                    Debug.LogError("Unhadled ShieldOpTypes." + raidOpType);
                    break;
            }
        }
    }
}

/*
 * Client side of the boost process operation: request methods send boost sub-operations to the
 * server, and OperationResponse reads each reply's sub-operation byte, deserializes its container
 * and raises the matching event. StartBoost and GetBoostInfo register a pending request with
 * NetworkLogic.Proxy first and send only if Push returns true; the TbBoost and GetBoostInfo
 * replies call Pull before raising their events. CheckBoost skips the proxy and sends on every
 * call, and the finished, check and cancel replies raise events without touching the proxy.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Proxy;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Enums.Boost;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Handlers
{
    /// <summary>
    /// Contains logic that handles all boost process operation responses.
    /// </summary>
    public sealed class BoostProcessHandler : INetworkHandler
    {
        // ===========================================================
        // Methods
        // ===========================================================

        #region Public

        /// <summary>
        /// Starts a new boost operation.
        /// </summary>
        /// <param name="catalogId">Boost id.</param>
        /// <param name="clientId">Client id.</param>
        public void StartBoost(int catalogId, int clientId)
        {
            var req = new TbBoostChangeContainer
            {
                TbCatalogId = catalogId,
                TbClientId = clientId
            };

            // Push gets TbBoostComparison, the same matcher the TbBoost reply passes to Pull, so a
            // pending start is paired with its reply by catalog and client id; when Push returns
            // false nothing is sent.
            if (NetworkLogic.Proxy.Push<TbBoostChangeContainer>(OperationTypes.BoostProcess, (byte)BoostOpTypes.TbBoost, req, TbBoostComparison))
            {
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BoostProcess, (byte)BoostOpTypes.TbBoost, req);
            }
        }

        /// <summary>
        /// Retrieves a list of boosts for the current player.
        /// </summary>
        public void GetBoostInfo()
        {
            // No container or comparison here: the pending entry is identified only by operation
            // and sub-operation, and the GetBoostInfo reply pulls it the same way.
            if (NetworkLogic.Proxy.Push(OperationTypes.BoostProcess, (byte)BoostOpTypes.GetBoostInfo))
            {
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BoostProcess, (byte)BoostOpTypes.GetBoostInfo);
            }
        }

        /// <summary>
        /// Checks the current boost credentials on the server.
        /// </summary>
        /// <param name="catalogId">Boost id.</param>
        /// <param name="clientId">Client id.</param>
        public void CheckBoost(int catalogId, int clientId)
        {
            // Sent unconditionally, so repeated calls send repeated checks; the reply arrives as
            // TbCheckBoost and raises CheckBoostResponse.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BoostProcess, (byte)BoostOpTypes.TbCheckBoost, new TbBoostChangeContainer
            {
                TbCatalogId = catalogId,
                TbClientId = clientId
            });
        }

        #endregion

        // ===========================================================
        // Events
        // ===========================================================

        #region Public

        public event Action<TbBoostChangeContainer> BoostStartResponse;
        /// <summary>
        /// Raised for BoostHasBeenCanceled messages; no method of this class sends a cancel
        /// request.
        /// </summary>
        public event Action<TbBoostChangeContainer> BoostCancelResponse;
        public event Action<TbBoostChangeContainer> CheckBoostResponse;
        /// <summary>
        /// Raised for TbBoostFinished messages, which no method of this class requests.
        /// </summary>
        public event Action<TbBoostChangeContainer> BoostFinishedResponse;
        public event Action<TbBoostInfoContainer> GetBoostInfoResponse;

        #endregion

        // ===========================================================
        // INetworkHandler Interface implementation
        // ===========================================================

        #region INetworkHandler interface implementation

        /// <summary>
        /// <see cref="INetworkHandler.OperationType"/>
        /// </summary>
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                // Identifies this handler for messages of the BoostProcess operation.
                return OperationTypes.BoostProcess;
            }
        }

        /// <summary>
        /// <see cref="INetworkHandler.OperationResponse(Lidgren.Network.NetIncomingMessage)"/>
        /// </summary>
        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // The first byte is the boost sub-operation; it is read before the try so the catch
            // can report it, and the rest of the message is that sub-operation's container.
            var type = (BoostOpTypes)inc.ReadByte();
            try
            {
                switch (type)
                {
                    // Start boost response is here
                    case BoostOpTypes.TbBoost:
                        {
                            var response = NetworkLogic.GetObject<TbBoostChangeContainer>(inc);
                            // Pull and the event come after validation, so if deserializing or
                            // validation throws, Pull is skipped and no event is raised.
                            NetworkLog.ValidateOpResult(response, type);

                            NetworkLogic.Proxy.Pull(OperationTypes.BoostProcess, (byte)BoostOpTypes.TbBoost, response, TbBoostComparison);
                            BoostStartResponse.SafeInvoke(response);
                            break;
                        }

                    // Boost finished response is here
                    case BoostOpTypes.TbBoostFinished:
                        {
                            var response = NetworkLogic.GetObject<TbBoostChangeContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            BoostFinishedResponse.SafeInvoke(response);
                            break;
                        }

                    // Check boost response is here
                    case BoostOpTypes.TbCheckBoost:
                        {
                            var response = NetworkLogic.GetObject<TbBoostChangeContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            CheckBoostResponse.SafeInvoke(response);
                            break;
                        }

                    // Get boost list response is here
                    case BoostOpTypes.GetBoostInfo:
                        {
                            var response = NetworkLogic.GetObject<TbBoostInfoContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);

                            // Matched only by operation and sub-operation, mirroring the Push in
                            // GetBoostInfo.
                            NetworkLogic.Proxy.Pull(OperationTypes.BoostProcess, (byte)BoostOpTypes.GetBoostInfo);
                            GetBoostInfoResponse.SafeInvoke(response);
                            break;
                        }

                    // Cancel boost response is here
                    case BoostOpTypes.BoostHasBeenCanceled:
                        {
                            var response = NetworkLogic.GetObject<TbBoostChangeContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            BoostCancelResponse.SafeInvoke(response);
                            break;
                        }

                    default:
                        {
                            // An unknown sub-operation is logged and the rest of the message is
                            // left unread.
                            UnityEngine.Debug.LogError("Unhadled boost process operation type: " + type);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Reports the sub-operation read above along with the exception; that reply's
                // event is not raised.
                NetworkLog.HandlerException(type, e);
            }
        }

        #endregion

        private static bool TbBoostComparison(TbBoostChangeContainer c1, TbBoostChangeContainer c2)
        {
            // Both ids must match: a pending start with catalog 7 and client 3 pairs with a reply
            // carrying 7 and 3, but not with 7 and 4.
            return c1.TbCatalogId.Equals(c2.TbCatalogId) && c1.TbClientId.Equals(c2.TbClientId);
        }
    }
}

/*
 * Sends gem-for-resource purchase requests and relays the server's answers. PurchaseResources
 * packs the resource type, percentage and gem count into a GemsResourcePurchaseContainer sent
 * under OperationTypes.Gems. The reply starts with a GemsOpTypes byte. Only PurchaseResources is
 * dispatched, to PurchaseResourcesResponse; other op types are only logged.
 */
namespace SollaRix.Client.Network.Handlers
{
    using System;

    using Client.Network;

    using Lidgren.Network;

    using SollaRix.Client.Extensions;
    using SollaRix.Services.Containers.Gems;
    using SollaRix.Services.Enums;
    using SollaRix.Services.Enums.Gems;
    using SollaRix.Services.Enums.Network;

    using UnityEngine;

    /// <summary>
    /// Handles gem purchases of resources under OperationTypes.Gems.
    /// </summary>
    public sealed class ResourcesHandler : INetworkHandler
    {
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.Gems;
            }
        }

        public event Action<GemsResourcePurchaseContainer> PurchaseResourcesResponse;

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // Declared outside the try so the catch can report it.
            var resOpType = (GemsOpTypes)inc.ReadByte();

            try
            {
                switch (resOpType)
                {
                    case GemsOpTypes.PurchaseResources:
					{
						var purchaseResource = NetworkLogic.GetObject<GemsResourcePurchaseContainer>(inc);
                        // Non-Ok results are logged, but the event still fires, so subscribers
                        // check OpResult.
                        purchaseResource.ValidateOpResult(resOpType);

						PurchaseResourcesResponse.SafeInvoke(purchaseResource);
					}
						break;

					default:
						Debug.LogError("Unhandled GemsOpTypes." + resOpType);
						break;
				}
            }
            catch (Exception e)
            {
				Client.Network.NetworkLog.HandlerException(resOpType, e);
            }
        }

        /// <summary>
        /// resourceAmountPercent is sent unchanged as ResourcePercent, and no range is checked
        /// here.
        /// </summary>
        public void PurchaseResources(ResourceTypes resourceType, float resourceAmountPercent, int gemsAmount)
        {
            var resPurchaseInfo = new GemsResourcePurchaseContainer
                {
                    ResourceType = resourceType,
                    ResourcePercent = resourceAmountPercent,
                    GemsAmount = gemsAmount
                };

			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered,
				(byte)OperationTypes.Gems,
				(byte)GemsOpTypes.PurchaseResources,
				resPurchaseInfo);
        }
    }
}

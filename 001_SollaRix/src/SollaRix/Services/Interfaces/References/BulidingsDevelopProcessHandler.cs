using System;
using System.Collections.Generic;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Handlers;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Services.Interfaces.References
{
    /// <summary>
    /// Sends the building requests of OperationTypes.BuildProcess, with a TbDevelopOpTypes value as
    /// the sub-operation, and raises one event per reply. The server answers each request under
    /// the sub-operation it was sent with:
    /// StartMultiBuild - TbMultiDevProcessContainer both ways (new buildings and moves);
    /// Upgrade - TbMultiDevProcessContainer with one entry out, TBDevProccesContainer back;
    /// FinishBuild and Cancel - TBDevProccesContainer both ways;
    /// Harvest - TBDevContainer both ways;
    /// RepairAllBuildings - no container and no reply.
    /// The reply to Upgrade must carry the building's ClientId: it releases the building for its
    /// next upgrade request.
    /// </summary>
    public sealed class BulidingsDevelopProcessHandler : INetworkHandler
    {
        // ===========================================================
        // Methods
        // ===========================================================

        #region Public

        /// <summary>
        /// Sends new buildings and moves of one edit session in one request. The package is sent
        /// as given, including its ReplenishMissingResources flag.
        /// </summary>
        public void Build(TbMultiDevProcessContainer package)
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.StartMultiBuild, package);
        }

        /// <summary>
        /// Starts the upgrade of a building to the level after catalogId. Only one upgrade request
        /// per building is in flight: while one awaits its reply, further calls send nothing.
        /// </summary>
        /// <param name="catalogId">Catalog id of the building's current level.</param>
        /// <param name="clientId">Map id of the building.</param>
        /// <param name="replenish">Whether the server buys the missing resources with gems.</param>
        public void Upgrade(int catalogId, int clientId, bool replenish)
        {
            var process = new TBDevProccesContainer
            {
                TowerBuildingCatalogId = catalogId,
                ClientId = clientId
            };

            if (NetworkLogic.Proxy.Push(OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Upgrade, process, SameBuilding))
            {
                // The single-building container has no replenish flag, so the upgrade travels in
                // the multi-building one.
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Upgrade, new TbMultiDevProcessContainer
                {
                    TbDevProccesContainers = new List<TBDevProccesContainer> { process },
                    TBMoveContainers = new List<TBMoveContainer>(),
                    ReplenishMissingResources = replenish
                });
            }
        }

        /// <summary>
        /// True from Upgrade until the reply for the same client id has arrived (or the network
        /// logic was stopped).
        /// </summary>
        public bool AwaitingResponseForUpgrade(int clientId)
        {
            return NetworkLogic.Proxy.Contains(OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Upgrade, new TBDevProccesContainer { ClientId = clientId }, SameBuilding);
        }

        /// <summary>
        /// Finishes a construction or upgrade at once for gems.
        /// </summary>
        /// <param name="catalogId">Catalog id of the level being built.</param>
        /// <param name="clientId">Map id of the building.</param>
        public void InstantFinishBuilding(int catalogId, int clientId)
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.FinishBuild, new TBDevProccesContainer
            {
                TowerBuildingCatalogId = catalogId,
                ClientId = clientId
            });
        }

        /// <summary>
        /// Cancels a construction or upgrade (catalogId is the level being built); for a finished piece,
        /// the edit mode's delete, it removes the piece.
        /// </summary>
        public void CancelUpgrade(int catalogId, int clientId)
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Cancel, new TBDevProccesContainer
            {
                TowerBuildingCatalogId = catalogId,
                ClientId = clientId
            });
        }

        /// <summary>
        /// Tells the server that the player collected a mine; the amount is worked out there.
        /// </summary>
        /// <param name="serverId">Catalog id of the mine.</param>
        /// <param name="clientId">Map id of the mine.</param>
        public void HarvestMine(int serverId, int clientId)
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Harvest, new TBDevContainer
            {
                TowerBuildingId = serverId,
                ClientId = clientId
            });
        }

        /// <summary>
        /// Tells the server that every damaged building reported at login has been restored on the
        /// client, so it clears its list of damaged buildings.
        /// </summary>
        public void NotifyDamagedBuildingsReceived()
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.RepairAllBuildings);
        }

        #endregion

        // ===========================================================
        // Events
        // ===========================================================

        #region Public

        /// <summary>
        /// Reply to an upgrade (or a single start build).
        /// </summary>
        public event Action<TBDevProccesContainer> BuildStartResponse;
        public event Action<TBDevProccesContainer> BuildFinishResponse;
        public event Action<TBDevContainer> HarvestResponse;
        public event Action<TbMultiDevProcessContainer> MultiBuildStartResponse;
        public event Action<TBDevProccesContainer> CancelUpgradeResponse;

        #endregion

        // ===========================================================
        // INetworkHandler Interface implementation
        // ===========================================================

        #region INetworkHandler interface implementation

        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.BuildProcess;
            }
        }

        /// <summary>
        /// The result is only logged; every reply raises its event, and the subscribers check
        /// OpResult themselves.
        /// </summary>
        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // Read before the try so the catch can report which sub-operation failed.
            var type = (TbDevelopOpTypes)inc.ReadByte();
            try
            {
                switch (type)
                {
                    case TbDevelopOpTypes.StartBuild:
                    case TbDevelopOpTypes.Upgrade:
                        {
                            var response = NetworkLogic.GetObject<TBDevProccesContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);

                            // Released before the event, so a subscriber may upgrade the same
                            // building again at once.
                            NetworkLogic.Proxy.Pull(OperationTypes.BuildProcess, (byte)TbDevelopOpTypes.Upgrade, response, SameBuilding);
                            BuildStartResponse.SafeInvoke(response);
                            break;
                        }

                    case TbDevelopOpTypes.FinishBuild:
                        {
                            var response = NetworkLogic.GetObject<TBDevProccesContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            BuildFinishResponse.SafeInvoke(response);
                            break;
                        }

                    case TbDevelopOpTypes.StartMultiBuild:
                        {
                            var response = NetworkLogic.GetObject<TbMultiDevProcessContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            MultiBuildStartResponse.SafeInvoke(response);
                            break;
                        }

                    case TbDevelopOpTypes.Cancel:
                        {
                            var response = NetworkLogic.GetObject<TBDevProccesContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            CancelUpgradeResponse.SafeInvoke(response);
                            break;
                        }

                    case TbDevelopOpTypes.Harvest:
                        {
                            var response = NetworkLogic.GetObject<TBDevContainer>(inc);
                            NetworkLog.ValidateOpResult(response, type);
                            HarvestResponse.SafeInvoke(response);
                            break;
                        }

                    default:
                        {
                            UnityEngine.Debug.LogError("Unhandled TbDevelopOpTypes." + type);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                NetworkLog.HandlerException(type, e);
            }
        }

        #endregion

        /// <summary>
        /// Upgrade requests are told apart by the building alone: one building has at most one
        /// upgrade in flight.
        /// </summary>
        private static bool SameBuilding(TBDevProccesContainer c1, TBDevProccesContainer c2)
        {
            return c1.ClientId == c2.ClientId;
        }
    }
}

/*
 * Fetches the design and instance data repositories and hands each reply to subscribers with a
 * flag from validation. Two nested try blocks split the work: the outer one guards reading the
 * sub-op byte, and the inner one guards deserializing and raising. When the inner block fails, the
 * handler logs and sends the same request again. The design repository is read with
 * GetObjectZipped and the instance repository with plain GetObject.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Services.Containers;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Repositories;

namespace SollaRix.Client.Network.Handlers
{
    public sealed class GetRepositoryHandler : INetworkHandler
    {
        /// <summary>
        /// The bool is ValidateOpResult's return value for the reply, so subscribers decide how to
        /// treat a failed result.
        /// </summary>
        public event Action<DesignDataRepositoryContainer, bool> GetDesignRepositoryResponse;
        public event Action<InstanceDataRepositoryContainer, bool> GetInstanceRepositoryResponse;

        OperationTypes INetworkHandler.OperationType
        {
            get { return OperationTypes.GetRepository; }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            try
            {
                var opType = (GetRepositoryOpTypes) inc.ReadByte();
                try
                {
                    // Sub-ops other than these two are ignored without a log.
                    switch (opType)
                    {
                        case GetRepositoryOpTypes.GetDesignRepository:
                            var designRepositoryContainer = NetworkLogic.GetObjectZipped<DesignDataRepositoryContainer>(inc);
                            GetDesignRepositoryResponse.SafeInvoke(designRepositoryContainer,NetworkLog.ValidateOpResult(designRepositoryContainer, opType));
                            break;
                        case GetRepositoryOpTypes.GetInstanceRepository:
                            var instanceRepositoryContainer = NetworkLogic.GetObject<InstanceDataRepositoryContainer>(inc);
                            GetInstanceRepositoryResponse.SafeInvoke(instanceRepositoryContainer, NetworkLog.ValidateOpResult(instanceRepositoryContainer, opType));
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception out of the inner block re-requests the same repository, so a
                    // reply that keeps failing leads to a new request after each failure.
                    NetworkLog.HandlerException(opType, ex);
                    switch (opType)
                    {
                        case GetRepositoryOpTypes.GetDesignRepository:
                            GetDesignRepository();
                            break;
                        case GetRepositoryOpTypes.GetInstanceRepository:
                            GetInstanceRepository();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures reading the op byte, as well as any exception thrown while
                // re-sending from the inner catch.
                NetworkLog.Log(ex);
            }
        }

        public void GetDesignRepository()
        {
            // An EmptyContainer is sent as the body, and the reply arrives under the
            // GetDesignRepository sub-op.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.GetRepository, (byte)GetRepositoryOpTypes.GetDesignRepository, new EmptyContainer(), Channels.Main);
        }

        public void GetInstanceRepository()
        {
            // Same shape as GetDesignRepository; the reply is handled under GetInstanceRepository.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.GetRepository, (byte)GetRepositoryOpTypes.GetInstanceRepository, new EmptyContainer(), Channels.Main);
        }
    }
}

/*
 * Fetches the buildings catalog. GetCatalog sends a bare GetMinesTable request with no sub-op byte
 * and no container. OperationResponse reads the whole reply as one TbCatalogItemListContainer and
 * passes its MinesTable array to GetBuildingsTableComplete.
 */
namespace SollaRix.Client.Network.Handlers
{
    using System;

    using Client.Network;

    using Lidgren.Network;

    using SollaRix.Client.Extensions;
    using SollaRix.Services.Containers.TowerBuildings.Catalog;
    using SollaRix.Services.Enums.Network;

    [Obsolete("Выпилить весь Handler, перенести к справочникам")]
    public sealed class ReferenceCatalogHandler : INetworkHandler
    {
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.GetMinesTable;
            }
        }

        public event Action<TbCatalogItemContainer[]> GetBuildingsTableComplete;

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            try
            {
                TbCatalogItemListContainer referencesContainer = NetworkLogic.GetObject<TbCatalogItemListContainer>(inc);
                
                // A non-Ok result is only logged, and MinesTable is passed on whatever the result.
                if (referencesContainer.OpResult != OperationResult.Ok)
                {
                    NetworkLog.Log(referencesContainer.DebugMessage);
                }

                OnGetBuildingsTableComplete(referencesContainer.MinesTable);
            }
            catch (Exception e)
            {
                // Logged through Log(Exception), without the operation type that HandlerException
                // adds in the other handlers.
                NetworkLog.Log(e);
            }
        }

        public void GetCatalog()
        {
            NetworkLogic.SendToServer(OperationTypes.GetMinesTable, NetDeliveryMethod.ReliableOrdered);
        }

        private void OnGetBuildingsTableComplete(TbCatalogItemContainer[] mineReferences)
        {
            if (GetBuildingsTableComplete != null)
            {
                GetBuildingsTableComplete(mineReferences);
            }
        }
    }
}

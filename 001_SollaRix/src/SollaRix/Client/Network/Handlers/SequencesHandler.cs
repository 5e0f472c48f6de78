namespace SollaRix.Client.Network.Handlers
{
    using System;

    using Client.Network;

    using Lidgren.Network;

    using SollaRix.Client.Extensions;
    using SollaRix.Services.Containers;
    using SollaRix.Services.Containers.Sequences;
    using SollaRix.Services.Enums.Network;
    using SollaRix.Services.Enums.Sequences;

    using UnityEngine;

    /// <summary>
    /// Handles sequence table replies. Only GetSequencesMainTable is recognised here, and other op types only
    /// produce a warning.
    /// </summary>
    public sealed class SequencesHandler : INetworkHandler
    {
        OperationTypes INetworkHandler.OperationType
        {
            get
            {
                return OperationTypes.Sequences;
            }
        }

        public event Action<SequenceItemListContainer> GetTotalBinComplete;

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            var seqOpType = (SequenceOpTypes)inc.ReadByte();

            try
            {
                switch (seqOpType)
                {
				case SequenceOpTypes.GetSequencesMainTable:
					OnGetSequencesMainTableResponse(inc);
					break;
				default:
					Debug.LogWarning("Unhandled SequenceOpTypes."+seqOpType);
					break;
				}
            }
            catch (Exception e)
            {
				Client.Network.NetworkLog.HandlerException(seqOpType, e);
            }
        }

		public void GetTotalBin()
		{
			NetworkLogic.SendToServer(
				NetDeliveryMethod.ReliableOrdered, //NetDeliveryMethod
				(byte)OperationTypes.Sequences, //OperationTypes
				(byte)SequenceOpTypes.GetSequencesMainTable);
		}

        /// <summary>
        /// The container is still passed to subscribers when OpResult is not Ok, so they must
        /// check it.
        /// </summary>
        private void OnGetSequencesMainTableResponse(NetIncomingMessage inc)
        {
            SequenceItemListContainer container = NetworkLogic.GetObject<SequenceItemListContainer>(inc);
			if (container.OpResult != OperationResult.Ok) 
			{
				//problem found
				Debug.LogError(string.Format("{0}: {1}", "OperationResult." + container.OpResult, container.DebugMessage));
			}            
			GetTotalBinComplete.SafeInvoke(container);
        }
    }
}

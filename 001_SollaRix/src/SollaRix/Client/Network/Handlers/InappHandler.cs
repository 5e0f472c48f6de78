using System;
using Lidgren.Network;
using SollaRix.Services.Containers.Inapps;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Inapps;
using SollaRix.Services.Enums.Network;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class InappHandler : INetworkHandler
	{
		public event Action<string>	onVerifySuccess;
		public event Action<string>	onVerifyFail;

		OperationTypes INetworkHandler.OperationType { 
			get { 
				return OperationTypes.Inapp; 
			} 
		}
		
		void INetworkHandler.OperationResponse(NetIncomingMessage inc)
		{
			InappOpType inappOpType = (InappOpType)inc.ReadByte();
			try
			{
				switch(inappOpType)
				{
					case InappOpType.VerifyInapp:
					{
						VerifyInappContainer container = NetworkLogic.GetObject<VerifyInappContainer>(inc);
						NetworkLog.ValidateOpResult(container, inappOpType);
						if( container.OpResult == OperationResult.Ok )
							onVerifySuccess.SafeInvoke(container.InappData.Item);
						else
							onVerifyFail.SafeInvoke(container.InappData.Item);
						break;
					}
					default:
						Debug.LogError("Unhandled InappOpType: " + inappOpType);
						break;
				}
			}
			catch(Exception e){
				NetworkLog.HandlerException(inappOpType, e);
			}
		}

		public void Verify(string productId, string receipt, string signature, string data)
		{
			NetworkLogic.SendToServer(	NetDeliveryMethod.ReliableOrdered, 
										(byte)OperationTypes.Inapp, 
										(byte)InappOpType.VerifyInapp,
										new VerifyInappContainer{ InappData = CreateDataContainer(productId, receipt, signature, data) },
										Channels.Main);
		}

		private static InappDataContainerBase CreateDataContainer(string item, string receipt, string signature, string data)
		{
		#if	UNITY_IOS
			return new IosInappDataContainer{ Item = item, Receipt = receipt };
		#else
			return new AndroidInappDataContainer{ Receipt = data, Signature = signature };
		#endif
		}
	}
}

/*
 * Works like the single-type handler but sends a TRequestContainer and reads replies as
 * TResponseContainer, for operations whose request and reply differ. The delivery method,
 * operation byte, Control sub-operation byte and channel all come from Settings.
 */
using System;
using JetBrains.Annotations;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class NetworkHandler<TRequestContainer, TResponseContainer> : INetworkHandler	where TRequestContainer : IContainer, new()
																									where TResponseContainer : IContainer, new()
	{
		public event Action<TResponseContainer> Received;

		[PublicAPI]
		public NetworkHandlerSettings Settings { get; set; }

		OperationTypes INetworkHandler.OperationType { get { return Settings.Operation; } }

		void INetworkHandler.OperationResponse(Lidgren.Network.NetIncomingMessage inc)
		{
			// Exceptions from reading, logging or raising the event end here and are reported with
			// Settings.Operation, so a bad reply does not leave this method.
			try
			{
				var cont = NetworkLogic.GetObject<TResponseContainer>(inc);
				NetworkLog.LogOpResult(cont, Settings.Operation);
				Received.SafeInvoke(cont);
			}
			catch (Exception e)
			{
				NetworkLog.HandlerException(Settings.Operation, e);
			}
		}

		[PublicAPI]
		public void Send(TRequestContainer requestContainer)
		{
			NetworkLogic.SendToServer(Settings.NetDeliveryMethod, (byte)Settings.Operation, Settings.Control, requestContainer, Settings.Channel);
		}
	}
}

/*
 * Sends and receives one container type under the operation and sub-operation bytes held in
 * Settings. Send writes the TContainer after those bytes. OperationResponse reads a TContainer
 * back, logs its result and raises Received.
 */
using System;
using JetBrains.Annotations;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class NetworkHandler<TContainer> : INetworkHandler   where TContainer : IContainer, new()
	{
		public event Action<TContainer> Received;

		[PublicAPI]
		public NetworkHandlerSettings Settings { get; set; }

		OperationTypes INetworkHandler.OperationType { get { return Settings.Operation; } }

		void INetworkHandler.OperationResponse(Lidgren.Network.NetIncomingMessage inc)
		{
			// Any exception reaching this catch, from reading, logging or raising the event, is
			// reported with Settings.Operation rather than thrown to the caller.
			try
			{
				var cont = NetworkLogic.GetObject<TContainer>(inc);
				NetworkLog.LogOpResult(cont, Settings.Operation);
				Received.SafeInvoke(cont);
			}
			catch (Exception e)
			{
				NetworkLog.HandlerException(Settings.Operation, e);
			}
		}

		[PublicAPI]
		public void Send(TContainer container)
		{
			NetworkLogic.SendToServer(Settings.NetDeliveryMethod, (byte)Settings.Operation, Settings.Control, container, Settings.Channel);
		}
	}
}

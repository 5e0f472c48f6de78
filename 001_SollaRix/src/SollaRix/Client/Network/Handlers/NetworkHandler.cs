/*
 * Handles an operation with no body in either direction. Send puts the operation and Control bytes
 * from Settings on the wire. Any reply for that operation raises Received without reading the
 * message.
 */
using System;
using JetBrains.Annotations;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Network;

namespace SollaRix.Client.Network.Handlers
{
	public sealed class NetworkHandler : INetworkHandler
	{
		public event Action Received;

		[PublicAPI]
		public NetworkHandlerSettings Settings { get; set; }

		/// <summary>
		/// Read from Settings, so until Settings is assigned this returns the enum's default value.
		/// </summary>
		OperationTypes INetworkHandler.OperationType { get { return Settings.Operation; } }

		void INetworkHandler.OperationResponse(Lidgren.Network.NetIncomingMessage inc)
		{
			try
			{
				Received.SafeInvoke();
			}
			catch (Exception e)
			{
				NetworkLog.HandlerException(Settings.Operation, e);
			}
		}

		[PublicAPI]
		public void Send()
		{
			NetworkLogic.SendToServer(Settings.NetDeliveryMethod, (byte)Settings.Operation, Settings.Control, Settings.Channel);
		}
	}
}

/*
 * Send-only handler for one chat operation: Send writes a request over the shared transport using
 * the code and delivery method from its settings.
 */
using Lidgren.Network;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;
using UnityEngine;

namespace Assets.Scripts.Client.Network.Chat.Handlers
{
	public class ChatNetworkRequestHandler<TRequestContainer> : IChatHandler where TRequestContainer : IChatContainer, new()
	{
		private readonly NetworkTransport _networkTransport;

		public ChatNetworkRequestHandler(NetworkTransport transport, ChatNetworkHandlerSettings settings)
		{
			_networkTransport = transport;
			Settings = settings;
		}

		protected ChatNetworkHandlerSettings Settings { get; private set; }

		public void Send(TRequestContainer requestContainer)
		{
			_networkTransport.SendToServer(Settings.NetDeliveryMethod, (byte) Settings.ChatOperation, requestContainer);
		}

		#region IChatHandler

		public NetworkChatOperations ChatOperationType
		{
			get { return Settings.ChatOperation; }
		}

		/// <summary>
		/// Present so the handler can sit in the dispatch list by its code; a message with this
		/// code is not deserialized, only logged as an error and dropped.
		/// </summary>
		public void OperationResponse(NetIncomingMessage inc)
		{
			Debug.LogError("Receiving OperationResponse in RequestContainer. Something is wrong!");
		}

		#endregion
	}
}

/*
 * Receive-only handler for one chat operation that turns each incoming message into a container
 * and hands it to subscribers.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;

namespace Assets.Scripts.Client.Network.Chat.Handlers
{
	public class ChatNetworkResponseHandler<TResponseContainer> : IChatHandler where TResponseContainer : IChatContainer, new()
	{
		public event Action<TResponseContainer> ResponseReceived;

		public ChatNetworkResponseHandler(ChatNetworkHandlerSettings settings)
		{
			Settings = settings;
		}

		protected ChatNetworkHandlerSettings Settings { get; private set; }

		#region IChatHandler

		public NetworkChatOperations ChatOperationType
		{
			get { return Settings.ChatOperation; }
		}

		public void OperationResponse(NetIncomingMessage inc)
		{
			// Exceptions from deserializing or from raising ResponseReceived are caught and logged
			// with this handler's operation code, so they do not propagate to the dispatcher.
			try
			{
				var response = NetworkLogic.GetObject<TResponseContainer>(inc);
				ResponseReceived.SafeInvoke(response);
			}
			catch (Exception e)
			{
				NetworkLog.HandlerException(Settings.ChatOperation, e);
			}
		}

		#endregion
	}
}

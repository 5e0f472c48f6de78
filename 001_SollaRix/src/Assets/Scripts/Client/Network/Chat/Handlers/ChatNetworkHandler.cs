/*
 * Combines sending and receiving for one chat operation: Send serializes a request with the code
 * and delivery method from the settings, while the inherited response logic deserializes replies
 * and raises ResponseReceived.
 */
using SollaRix.Services.Chat;
using SollaRix.Services.Chat.Containers;

namespace Assets.Scripts.Client.Network.Chat.Handlers
{
	public class ChatNetworkHandler<TRequestContainer, TResponseContainer> : ChatNetworkResponseHandler<TResponseContainer>
		where TRequestContainer : IChatContainer, new()
		where TResponseContainer : IChatContainer, new()
	{
		private readonly NetworkTransport _networkTransport;

		public ChatNetworkHandler(NetworkTransport transport, ChatNetworkHandlerSettings settings) : base(settings)
		{
			_networkTransport = transport;
		}

		public void Send(TRequestContainer requestContainer)
		{
			_networkTransport.SendToServer(Settings.NetDeliveryMethod, (byte) Settings.ChatOperation, requestContainer);
		}
	}
}

/*
 * Pairs a chat operation code with the Lidgren delivery method used when sending it.
 */
using Lidgren.Network;
using SollaRix.Services.Chat;

namespace Assets.Scripts.Client.Network.Chat.Handlers
{
	public struct ChatNetworkHandlerSettings
	{
		public NetDeliveryMethod NetDeliveryMethod { get; set; }
		public NetworkChatOperations ChatOperation { get; set; }
	}
}

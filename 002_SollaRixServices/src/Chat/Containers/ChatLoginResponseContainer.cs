/*
 * Chat login reply that pairs a ChatLoginResult with a player id, serialized by protobuf-net.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatLoginResponseContainer : IChatContainer
	{
		public ChatLoginResult Result { get; set; }

		public int PlayerId { get; set; }
	}
}

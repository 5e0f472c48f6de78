/*
 * Outgoing chat payload with only a room id and text; sender identity is not part of it.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatSendMessageContainer : IChatContainer
	{
		public int RoomId { get; set; }

		public string Message { get; set; }
	}
}

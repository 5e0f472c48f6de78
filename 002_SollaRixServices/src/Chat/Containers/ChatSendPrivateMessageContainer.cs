/*
 * Carries the same room id and text as the room send payload, plus a ToPlayer id that targets one
 * recipient player.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatSendPrivateMessageContainer : IChatContainer
	{
		public int ToPlayer { get; set; }

		public int RoomId { get; set; }

		public string Message { get; set; }
	}
}

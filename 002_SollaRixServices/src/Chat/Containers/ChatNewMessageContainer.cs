/*
 * Full chat message record: sender id and nickname, room id, text, message type and a UTC
 * timestamp, with every field serialized implicitly by protobuf-net.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatNewMessageContainer : IChatContainer
	{
		public int PlayerId { get; set; }

		public string PlayerNickname { get; set; }

		public int RoomId { get; set; }

		public string Message { get; set; }

		public ChatMessageType ChatMessageType { get; set; }

		public DateTime UtcTime { get; set; }
	}
}

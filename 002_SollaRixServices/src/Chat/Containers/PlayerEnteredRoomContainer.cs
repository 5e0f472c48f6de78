/*
 * Room entry notice with player id, room id and room type, serialized implicitly by protobuf-net.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class PlayerEnteredRoomContainer : IChatContainer
	{
		public int RoomId { get; set; }

		public ChatRoomTypes ChatRoomType { get; set; }

		public int PlayerId { get; set; }
	}
}

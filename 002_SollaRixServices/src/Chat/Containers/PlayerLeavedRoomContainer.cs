/*
 * Room leave notice that carries only room and player ids, with no room type.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class PlayerLeavedRoomContainer : IChatContainer
	{
		public int RoomId { get; set; }

		public int PlayerId { get; set; }
	}
}

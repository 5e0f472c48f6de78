/*
 * Chat payload with no fields, serialized by protobuf-net as an empty message.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatEmptyContainer : IChatContainer
	{
	}
}

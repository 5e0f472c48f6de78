/*
 * Chat payload with no fields, so its type is its only content.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatLogoutRequestContainer : IChatContainer
	{
	}
}

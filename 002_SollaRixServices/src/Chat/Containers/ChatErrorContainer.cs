/*
 * Chat payload carrying only an error message text, serialized by protobuf-net.
 */
using ProtoBuf;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatErrorContainer : IChatContainer
	{
		public string ErrorMessage { get; set; }
	}
}

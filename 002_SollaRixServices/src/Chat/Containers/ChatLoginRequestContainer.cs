/*
 * Chat login request with device id, platform and client version; protobuf-net serializes all its
 * fields implicitly.
 */
using ProtoBuf;
using SollaRix.Services.Enums;

namespace SollaRix.Services.Chat.Containers
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class ChatLoginRequestContainer : IChatContainer
	{
		public string DeviceId { get; set; }

		public Platform Platform { get; set; }

		public string ClientVersion { get; set; }
	}
}

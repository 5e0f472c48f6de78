/*
 * Kinds of chat message, with None as the zero default for an unset kind.
 */
namespace SollaRix.Services.Chat
{
	public enum ChatMessageType
	{
		None = 0,

		Normal = 1,

		Private = 2,

		System = 3
	}
}

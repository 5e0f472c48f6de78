/*
 * Byte-backed chat operation codes; zero is SendMessage, which is also the default.
 */
namespace SollaRix.Services.Enums.Chat
{
	public enum ChatOpTypes : byte
	{
		SendMessage = 0,

		NewMessage = 1,

		GetAllChat = 2
	}
}

/*
 * Kinds of chat room; zero, None, is the default when unset.
 */
namespace SollaRix.Services.Chat
{
	public enum ChatRoomTypes
	{
		None = 0,

		Global = 1,

		Clan = 2,

		Custom = 3
	}
}

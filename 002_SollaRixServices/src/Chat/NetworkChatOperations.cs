/*
 * Numbered chat operation codes, covering session and room management, message sending, and
 * notices such as PlayerEnteredRoom or NameChanged.
 */
namespace SollaRix.Services.Chat
{
	public enum NetworkChatOperations
	{
		None = 0,

		Error = 1,

		Login = 2,

		Logout = 3,

		EnterRoom = 4,

		LeaveRoom = 5,

		CreateRoom = 6,

		SendMessage = 7,

		SendPrivateMessage = 8,

		PlayerEnteredRoom = 9,

		PlayerLeavedRoom = 10,

		NewMessage = 11,

		NameChanged = 12
	}
}

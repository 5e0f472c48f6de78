/*
 * Outcomes of a chat login: None is zero, Success is one, and the remaining values report
 * failures.
 */
namespace SollaRix.Services.Chat.Containers
{
	public enum ChatLoginResult
	{
		None = 0,

		Success = 1,

		ErrorDeviceNotFound = 2,

		ErrorAlreadyExist = 3,

		ErrorIncorrectVersion = 4,

		ErrorUnknown = 5,

		ErrorBanned = 6,
		UnableToEnterRoom = 7
	}
}

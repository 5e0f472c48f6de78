/*
 * Player migration response codes; Success is zero, so a default value reads as success.
 */
namespace SollaRix.Services.Containers.Credentials
{
	public enum MigratePlayerResponseType
	{
		Success = 0,

		ErrorPlayerNotFound = 1,

		ErrorNotYourPlayer = 2,

		ErrorUnknown = 3
	}
}

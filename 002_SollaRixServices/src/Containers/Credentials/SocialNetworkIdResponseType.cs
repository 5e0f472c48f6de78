/*
 * Response codes for binding a social network id; zero is Success, which is also the default.
 */
namespace SollaRix.Services.Containers.Credentials
{
	public enum SocialNetworkIdResponseType
	{
		Success = 0,

		AlreadyExist = 1,

		UnknownError = 2,

		AccountRebinded = 3,

		DeviceRebinded = 4
	}
}

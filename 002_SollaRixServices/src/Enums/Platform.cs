/*
 * Target platforms, with None as zero for an unset platform.
 */
namespace SollaRix.Services.Enums
{
	public enum Platform
	{
		None = 0,

		Dev = 1,

		IOS = 2,

		Android = 3
	}
}

/*
 * Resource kinds numbered from one; zero has no name, and Unknown is four.
 */
namespace SollaRix.Services.Enums
{
	public enum ResourceTypes
	{
		Gold = 1,

		Mana = 2,

		Gems = 3,

		Unknown = 4
	}
}

/*
 * Result codes for claiming an achievement reward; None (zero) means no result was set.
 */
namespace SollaRix.Services.Containers.Achievement
{
	public enum TakeAchievementRewardResult
	{
		None = 0,

		Success = 1,

		ErrorAchievementNotFound = 2,

		ErrorAchievementNotCompleted = 3,

		ErrorRewardAlreadyTaken = 4,

		ErrorUnknown = 5
	}
}

using SollaRix.Services.Enums.Events;

namespace SollaRix.Services.Enums.Credentials
{
    /// <summary>
    /// Sub-operation bytes of the achievement requests (operation
    /// NetworkOutboundMessages.Achievements). The server answers each under the same byte, which
    /// EventsHandler reads as an EventOpTypes value.
    /// </summary>
    public enum MessageTypes : byte
    {
        /// <summary>
        /// No container; answered with PlayerAchievementsContainer.
        /// </summary>
        AllAchievementsRequest = (byte)EventOpTypes.GetAchievements,

        /// <summary>
        /// TakeAchievementRewardContainer; answered with TakeAchievementRewardResponseContainer.
        /// </summary>
        RewardTakeRequest = (byte)EventOpTypes.TakeAchievementReward
    }
}

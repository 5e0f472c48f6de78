/*
 * Event-service operation codes start at 1, so the default value 0 matches no member.
 */
namespace SollaRix.Services.Enums.Events
{
    /// <summary>
    /// Коды операции для EventService.
    /// </summary>
    public enum EventOpTypes
    {
        GetEvents = 1,
        CheckAsViewed = 2,
        NewEvent = 3,

        GetAchievements = 4,
        
        AchievementCompleted = 5,

        TakeAchievementReward = 6
    }
}

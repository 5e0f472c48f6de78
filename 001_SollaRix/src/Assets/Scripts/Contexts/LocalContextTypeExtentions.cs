/*
 * Sorts LocalContextType values into two families through extension methods. IsRaidType is true
 * for the five raid contexts: own map, PvP, PvE, tutorial and replay. IsCityBuilderType is true
 * for the five city builder contexts: player map, PvP, PvE, revenge and visit. Any other value,
 * such as LoadingContext, gives false from both.
 */
namespace Assets.Scripts.Contexts
{
    public static class LocalContextTypeExtentions
    {
        public static bool IsRaidType(this LocalContextType type)
        {
            return type == LocalContextType.RaidOwnMap
                || type == LocalContextType.RaidPvP
                || type == LocalContextType.RaidPvE
                || type == LocalContextType.RaidTutorial
                || type == LocalContextType.RaidReplay;
        }

        public static bool IsCityBuilderType(this LocalContextType type)
        {
            return type == LocalContextType.CityBuilderPlayerMap
                || type == LocalContextType.CityBuilderPvP
                || type == LocalContextType.CityBuilderPvE
                || type == LocalContextType.CityBuilderRevenge
                || type == LocalContextType.CityBuilderVisit;
        }
    }
}

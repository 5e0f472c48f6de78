/*
 * Counts as achieved as soon as any town hall building in the raid has been marked visited.
 */
using SollaRix.Services.Enums.TowerBuildings;
using System.Linq;

namespace SollaRix.Client.Mechanics.Raid.Advancement.Achievements
{
    public sealed class TownHallVisitedRaidAchievement : IRaidAchievement
    {
        bool IRaidAchievement.IsAchieved(RaidAdvancementContext context)
        {
            return context.Buildings.Any(building => building.BuildingType == TbTypes.TownHall && building.IsVisited);
        }
    }
}

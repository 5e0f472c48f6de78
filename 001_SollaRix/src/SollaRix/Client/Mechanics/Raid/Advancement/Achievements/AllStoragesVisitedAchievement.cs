/*
 * Counts as achieved when every storage building in the raid has been visited; with no storages at
 * all, All on an empty sequence makes it achieved.
 */
using System.Linq;

namespace SollaRix.Client.Mechanics.Raid.Advancement.Achievements
{
    public sealed class AllStoragesVisitedAchievement : IRaidAchievement
    {
        bool IRaidAchievement.IsAchieved(RaidAdvancementContext context)
        {
            return context.Buildings.Where(building => building.IsStorage).All(building => building.IsVisited);
        }
    }
}

/*
 * Counts as achieved when the visited storages reach the given fraction of all storage buildings
 * in the raid.
 */
namespace SollaRix.Client.Mechanics.Raid.Advancement.Achievements
{
    public sealed class PartOfStoragesVisistedAchievement : IRaidAchievement
    {
        private readonly float _percent;

        public PartOfStoragesVisistedAchievement(float percent)
        {
            _percent = percent;
        }

        bool IRaidAchievement.IsAchieved(RaidAdvancementContext context)
        {
            var storagesCount = 0;
            var visitedStoragesCount = 0;
            foreach (var building in context.Buildings)
            {
                if (!building.IsStorage)
                {
                    continue;
                }
                storagesCount++;
                if (!building.IsVisited)
                {
                    continue;
                }
                visitedStoragesCount++;
            }
            // The threshold is a float, so it rounds up in effect: 5 storages at 0.5 need 2.5, so
            // 3 visits are required, and with no storages 0 >= 0 makes it achieved.
            var storageCount = storagesCount * _percent;
            return visitedStoragesCount >= storageCount;
        }
    }
}

/*
 * Tracks which raid buildings have been visited and turns that into a star count: one star each
 * for visiting a town hall, visiting at least half the storages, and visiting every storage. Each
 * visit reported by client id marks the matching building, recounts the stars and pushes the
 * result to the raid controller.
 */
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Mechanics.Raid.Advancement.Achievements;

namespace SollaRix.Client.Mechanics.Raid.Advancement
{
    public sealed class CommonRaidEventsHandler : IRaidEventsHandler
    {
        private readonly IList<IRaidAchievement> _achievements;
        private readonly RaidAdvancementContext _context;

        public CommonRaidEventsHandler(IEnumerable<RaidBuildingModel> buildings)
        {
            // The array fixes which buildings are evaluated, while the building objects themselves
            // are shared and get their visited flag changed on visit.
            _context = new RaidAdvancementContext {Buildings = buildings.ToArray()};
            _achievements = new IRaidAchievement[]
                            {
                                    new TownHallVisitedRaidAchievement(),
                                    new PartOfStoragesVisistedAchievement(0.5f),
                                    new AllStoragesVisitedAchievement(),
                            };
        }

        int IRaidEventsHandler.Stars
        {
            get
            {
                return Stars;
            }
        }

        void IRaidEventsHandler.VisitBuilding(int clientId)
        {
            // Unknown ids are ignored and leave the count unchanged; a repeated visit recounts to
            // the same value.
            var building = _context.Buildings.FirstOrDefault(b => b.ClientId == clientId);
            if (building == null)
            {
                return;
            }
            building.IsVisited = true;
            UpdateStarsCount();
        }

        public int Stars
        {
            get;
            private set;
        }

        private void UpdateStarsCount()
        {
            // Recounted from scratch each time: a town hall plus 1 of 2 storages gives 2 stars,
            // and with no storages both storage stars hold at once.
            Stars = _achievements.Count(achievement => achievement.IsAchieved(_context));
            RaidController.Instance.StarsAmount = Stars;
        }
    }
}

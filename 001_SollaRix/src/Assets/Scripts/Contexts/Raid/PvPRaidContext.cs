/*
 * Raid context for attacking another player's map. The constructor splits the opponent data
 * between two receivers. Id and login go to the context controller for the raid screen. Id,
 * rating, the common map and the revenge flag start the PvP raid. EndRaid returns to the player's
 * own map.
 */
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Maps;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.Raid;
using Assets.Scripts.Contexts.Transitions.FromRaid;

namespace Assets.Scripts.Contexts.Raid
{
    public class PvPRaidContext : RaidContext
    {
        public PvPRaidContext(IContextManager contextManager, GameLogic gameLogic, RaidController raidController, int opponentId, string opponentLogin, int opponentRating, CommonMapContainer commonMap, bool isRevenge)
            : base(contextManager, gameLogic)
        {
            ContextController = new PvPRaidContextController(this, GameUI.RaidScreen, opponentId, opponentLogin);
            // isRevenge is only passed on to the raid controller, and LocalContextType stays
            // RaidPvP whether or not the raid is a revenge.
            raidController.StartPvpRaid(opponentId, opponentRating, commonMap, isRevenge);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.RaidPvP; }
        }

        public void EndRaid()
        {
            ContextManager.StartTransition(new RaidToPlayerMapTransition(
                                               ContextManager,
                                               CityBuilderController.Instance));
        }
    }
}

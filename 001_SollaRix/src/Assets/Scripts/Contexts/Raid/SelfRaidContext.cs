/*
 * Raid context for attacking the player's own map. Construction gives the controller the raid
 * screen and starts the own-map raid, which needs no map or opponent data. EndRaid returns to the
 * player map.
 */
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.Raid;
using Assets.Scripts.Contexts.Transitions.FromRaid;

namespace Assets.Scripts.Contexts.Raid
{
    public class SelfRaidContext : RaidContext
    {
        public SelfRaidContext(IContextManager contextManager, GameLogic gameLogic, RaidController raidController)
            : base(contextManager, gameLogic)
        {
            ContextController = new SelfRaidContextController(
                                    this,
                                    GameUI.RaidScreen);

            // The raid starts after the controller is assigned, in the same order the other raid
            // contexts use.
            raidController.StartOwnRaid();
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.RaidOwnMap; }
        }

        public void EndRaid()
        {
            ContextManager.StartTransition(new RaidToPlayerMapTransition(
                                               ContextManager,
                                               CityBuilderController.Instance));
        }
        
    }
}

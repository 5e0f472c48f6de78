/*
 * Raid context for a PvE map. Construction builds the PvE context controller over the raid screen
 * and at once starts the PvE raid with the given map id and name. EndRaid hands control back to
 * the player's own map.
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
    public class PvERaidContext : RaidContext
    {
        public PvERaidContext(IContextManager contextManager, GameLogic gameLogic, RaidController raidController, int mapId, string mapName)
            : base(contextManager, gameLogic)
        {
            // The base constructor has already handed the input handler to game logic, and the
            // controller is assigned here, before StartPveRaid runs.
            ContextController = new PvERaidContextController(this, GameUI.RaidScreen, mapName);
            raidController.StartPveRaid(mapId, mapName);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.RaidPvE; }
        }

        /// <summary>
        /// Ending always leads to the player's map, whatever the outcome of the raid.
        /// </summary>
        public void EndRaid()
        {
            ContextManager.StartTransition(new RaidToPlayerMapTransition(
                                               ContextManager,
                                               CityBuilderController.Instance));
        }
    }
}

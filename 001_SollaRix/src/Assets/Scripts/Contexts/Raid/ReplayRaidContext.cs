/*
 * Raid context that plays back a recorded raid. Construction builds the replay controller over the
 * replay and replay end screens, starts the raid music, and starts the replay from the map and the
 * recorded raid info. ExitReplay returns to the player's map. PlayAgainReplay moves into a new
 * replay context through a replay-to-replay transition.
 */
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.Raid;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.Raid;
using Assets.Scripts.Contexts.Transitions.FromRaid;

namespace Assets.Scripts.Contexts.Raid
{
    public class ReplayRaidContext : RaidContext
    {
        /// <summary>
        /// Kept only so it can be passed into the replay-to-replay transition.
        /// </summary>
        private readonly MapManager _mapManager;
        
        public ReplayRaidContext(
            IContextManager contextManager, 
            GameLogic gameLogic, 
            MapManager mapManager,
            RaidController raidController,
            ReplayRaidMapContainer mapContainer,
            EventRaidInfoContainer infoContainer)
            : base(contextManager, gameLogic)
        {
            _mapManager = mapManager;
            ContextController = new ReplayRaidContextController(this, GameUI.ReplayScreen, GameUI.ReplayEndScreen, mapContainer, infoContainer);

            MusicManager.PlayRaidMusic();
            // Only the spent time and the attacker's town hall level, energy and max energy go to
            // the raid controller; the whole info container goes to the context controller above.
            raidController.StartReplay(mapContainer, infoContainer.SpentTime, infoContainer.AttackerTownHallLevel, infoContainer.AttackerEnergy, infoContainer.AttackerMaxEnergy);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.RaidReplay; }
        }

        public void ExitReplay()
        {
            ContextManager.StartTransition(new RaidToPlayerMapTransition(
                                               ContextManager,
                                               CityBuilderController.Instance));
        }

        /// <summary>
        /// Takes the map and info as arguments instead of reusing the ones from construction, so
        /// the caller decides which replay is played next.
        /// </summary>
        public void PlayAgainReplay(ReplayRaidMapContainer replayRaidMapContainer, EventRaidInfoContainer infoContainer)
        {
            ContextManager.StartTransition(
                new ReplayRaidToReplayRaidTransition(ContextManager, _mapManager, replayRaidMapContainer, infoContainer));
        }
    }
}

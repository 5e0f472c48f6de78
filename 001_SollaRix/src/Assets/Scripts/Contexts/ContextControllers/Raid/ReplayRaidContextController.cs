/*
 * Drives a raid replay across two screens. Activation opens the replay screen with the map and the
 * attacker data stored in the EventRaidInfoContainer. When the replay finishes, that screen closes
 * and the end screen opens with the map, the info and the resulting TotalRaidContainer. From the
 * end screen, play-again hands the same map and info back to the context and exit leaves the
 * replay; Dispose unhooks all three events and closes both screens.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.Raid;
using SollaRix.Client;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.UIScreens.Replay;
using SollaRix.UIScreens.ReplayEnd;

namespace Assets.Scripts.Contexts.ContextControllers.Raid
{
    public class ReplayRaidContextController : IContextController
    {
        private readonly ReplayRaidContext _context;
        private readonly ReplayScreenController _replayScreen;
        private readonly ReplayEndScreenController _replayEndScreen;
        private readonly ReplayRaidMapContainer _mapContainer;
        private readonly EventRaidInfoContainer _infoContainer;

        public ReplayRaidContextController(ReplayRaidContext context, ReplayScreenController replayScreen, ReplayEndScreenController replayEndScreen, ReplayRaidMapContainer mapContainer, EventRaidInfoContainer infoContainer)
        {
            _context = context;
            _replayScreen = replayScreen;
            _replayEndScreen = replayEndScreen;
            _mapContainer = mapContainer;
            _infoContainer = infoContainer;

            // All three handlers are attached here and removed only in Dispose, so they stay live
            // across repeated replays within one controller.
            _replayScreen.ReplayFinished += ReplayScreenOnReplayFinished;
            _replayEndScreen.PlayAgainRequest += OnPlayAgainRequest;
            _replayEndScreen.ExitRequest += OnExitRequest;
        }

        void IContextController.Activate()
        {
            if (_replayScreen != null)
            {
                _replayScreen.OpenScreen(_mapContainer, _infoContainer.UsedChampions, _infoContainer.SpentTime, _infoContainer.AttackerTownHallLevel, _infoContainer.AttackerEnergy, _infoContainer.AttackerMaxEnergy);
            }
        }

        void IContextController.Dispose()
        {
            if (_replayScreen != null)
            {
                _replayScreen.ReplayFinished -= ReplayScreenOnReplayFinished;
                _replayScreen.CloseScreen();
            }

            if (_replayEndScreen != null)
            {
                _replayEndScreen.PlayAgainRequest -= OnPlayAgainRequest;
                _replayEndScreen.ExitRequest -= OnExitRequest;
                _replayEndScreen.CloseScreen();
            }
        }

        private void OnPlayAgainRequest()
        {
            // The stored containers are reused unchanged, so a replay restarted this way shows the
            // same raid again.
            _context.PlayAgainReplay(_mapContainer, _infoContainer);
        }

        private void OnExitRequest()
        {
            _context.ExitReplay();
        }

        /// <summary>
        /// The replay screen closes before the end screen opens, so only one of the two is visible.
        /// </summary>
        private void ReplayScreenOnReplayFinished(TotalRaidContainer totalRaidContainer)
        {
            _replayScreen.CloseScreen();
            _replayEndScreen.OpenScreen(_mapContainer, _infoContainer, totalRaidContainer);
        }
    }
}

/*
 * Moves from the player's map into a raid replay. Start runs a ReplayMapLoadingScenario for the
 * raid id in the info container. On success the map manager loads the replay map, and when it
 * signals completion a ReplayRaidContext is passed to Finished. That context is built from the
 * loaded container and the original info container. If the scenario fails, Finished reports false
 * and an unable-to-replay notice follows 0.6 seconds later. Stop detaches from both steps and
 * reports failure.
 */
using System;
using Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios;
using Assets.Scripts.Contexts.Raid;
using Assets.Scripts.UIControllers;
using SollaRix;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Events.Raid;
using SollaRix.Services.Containers.Raid.Maps;

namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
    public class PlayerMapToReplayTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly ReplayMapLoadingScenario _scenario;
        /// <summary>
        /// Kept from construction because the replay context needs the recorded raid info as well
        /// as the map.
        /// </summary>
        private readonly EventRaidInfoContainer _infoContainer;
        private readonly MapManager _mapManager;

        public PlayerMapToReplayTransition(IContextManager contextManager, MapManager mapManager, EventRaidInfoContainer infoContainer)
        {
            _contextManager = contextManager;
            _scenario = new ReplayMapLoadingScenario(infoContainer.RaidId);
            _infoContainer = infoContainer;
            _mapManager = mapManager;
        }

        #region Implementation of IContextTransition

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            _scenario.Finished += LoadReplayMapOnFinished;
            _scenario.StartScenario();
        }

        void IContextTransition.Stop()
        {
            _scenario.Finished -= LoadReplayMapOnFinished;
            _mapManager.ReplayMapLoadComplete -= MapManagerOnReplayMapLoadComplete;
            Finished.SafeInvoke(this, false, null);
        }

        #endregion

        private void LoadReplayMapOnFinished(MapLoadingScenarioBase<ReplayRaidMapContainer> scenario, bool success, ReplayRaidMapContainer container)
        {
            _scenario.Finished -= LoadReplayMapOnFinished;
            if (success)
            {
                _mapManager.ReplayMapLoadComplete += MapManagerOnReplayMapLoadComplete;
                _mapManager.LoadReplayMap(container);
            }
            else
            {
                Finished.SafeInvoke(this, false, null);

                GameLogic.Instance.AfterSeconds(0.6f, () => { GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.UnableToReplayRaid); });
            }
        }

        private void MapManagerOnReplayMapLoadComplete(ReplayRaidMapContainer container)
        {
            _mapManager.ReplayMapLoadComplete -= MapManagerOnReplayMapLoadComplete;
            // The context uses the container handed back by the map manager and
            // MapManager.Instance, not the _mapManager field.
            Finished.SafeInvoke(this, true, new ReplayRaidContext(
                _contextManager,
                GameLogic.Instance,
                MapManager.Instance,
                RaidController.Instance,
                container,
                _infoContainer));
        }
    }
}

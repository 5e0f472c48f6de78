/*
 * Moves from the player's map to a preview of a PvP opponent's map in two asynchronous steps.
 * Start runs a PvpMapLoadingScenario. On success the returned container becomes a MapPreviewModel
 * and the map manager loads it as a preview. When that load completes, a PvPMapPreviewContext is
 * passed to Finished as a success. Each handler unsubscribes itself before acting, so each step
 * reports at most once. Stop unsubscribes both steps and reports failure, so it can be called at
 * any stage.
 */
using System;
using Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios;
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIControllers;
using SollaRix;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid.Maps;

namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
    public class PlayerMapToPvPMapPreviewTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly PvpMapLoadingScenario _scenario;
        private readonly MapManager _mapManager;
        /// <summary>
        /// Filled between the two steps and read when the preview load completes.
        /// </summary>
        private MapPreviewModel _model;

        public PlayerMapToPvPMapPreviewTransition(IContextManager contextManager, MapManager mapManager, bool conversionUsed)
        {
            _contextManager = contextManager;
            _mapManager = mapManager;
            // conversionUsed is used only by the scenario.
            _scenario = new PvpMapLoadingScenario(conversionUsed);
        }

        #region Implementation of ITransitionContext

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            _scenario.Finished += LoadPvpMapScenarioOnFinished;
            _scenario.StartScenario();
        }

        void IContextTransition.Stop()
        {
            _scenario.Finished -= LoadPvpMapScenarioOnFinished;
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
            Finished.SafeInvoke(this, false, null);
        }

        #endregion

        private void LoadPvpMapScenarioOnFinished(MapLoadingScenarioBase<PlayerRaidMapContainer> scenario, bool success, PlayerRaidMapContainer container)
        {
            _scenario.Finished -= LoadPvpMapScenarioOnFinished;
            if (success)
            {
                _model = new MapPreviewModel(container);
                _mapManager.PreviewMapLoadComplete += MapManagerOnPreviewMapLoadComplete;
                _mapManager.LoadPreviewMap(container);
            }
            else
            {
                // Failure is reported to Finished first, and the notification appears 0.6 seconds
                // later through game logic's delayed call.
                Finished.SafeInvoke(this, false, null);

                GameLogic.Instance.AfterSeconds(0.6f, () => { GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.UnableToFindOpponent); });

            }
        }

        private void MapManagerOnPreviewMapLoadComplete()
        {
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
            // The preview context gets the player's own map container and rating next to the
            // opponent model, so both sides are available in the preview.
            Finished.SafeInvoke(this, true, 
                new PvPMapPreviewContext(
                    _contextManager,
                    GameLogic.Instance,
                    CityBuilderController.Instance,
                    CameraController.Instance,
                    PlayerMapLoader.Instance.MapContainer,
                    _mapManager,
                    PlayerIdentityScenario.Instance.Player.Rating,
                    _model
                    
                )
            );
        }
    }

    
}

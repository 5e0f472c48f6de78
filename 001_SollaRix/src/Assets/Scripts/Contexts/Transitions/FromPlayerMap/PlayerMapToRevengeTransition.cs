/*
 * Moves from the player's map to a preview of the map of a player the user takes revenge on. Start
 * runs a RevengeMapLoadingScenario for the raid id. On success the map inside the response becomes
 * a MapPreviewModel and is loaded as a preview. When that load completes, a
 * RevengeMapPreviewContext is passed to Finished, carrying the raid id, the player's own map and
 * the model. On failure the response's result picks the notice. Stop detaches from both steps and
 * reports failure.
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
using SollaRix.Services.Containers.OpponentElection;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.OpponentsElection;
using UnityEngine;

namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
    public class PlayerMapToRevengeTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly RevengeMapLoadingScenario _scenario;
        private readonly MapManager _mapManager;
        /// <summary>
        /// Set when the scenario succeeds and read when the preview load completes.
        /// </summary>
        private MapPreviewModel _model;
        
        public PlayerMapToRevengeTransition(IContextManager contextManager, MapManager mapManager, int raidId)
        {
            _contextManager = contextManager;
            _mapManager = mapManager;
            _scenario = new RevengeMapLoadingScenario(raidId);
        }

        #region Implementation of ITransitionContext

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            _scenario.Finished += LoadRevengeMapOnFinished;
            _scenario.StartScenario();
        }

        void IContextTransition.Stop()
        {
            _scenario.Finished -= LoadRevengeMapOnFinished;
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
            Finished.SafeInvoke(this, false, null);
        }

        #endregion

        private void LoadRevengeMapOnFinished(MapLoadingScenarioBase<GetRevengeOpponentResponseContainer> scenario, bool success, GetRevengeOpponentResponseContainer container)
        {
            _scenario.Finished -= LoadRevengeMapOnFinished;
            if (success)
            {
                _model = new MapPreviewModel(container.Map);

                _mapManager.PreviewMapLoadComplete += MapManagerOnPreviewMapLoadComplete;
                _mapManager.LoadPreviewMap(container.Map);
            }
            else
            {
                // Unlike the PvP preview path, the notice here is displayed at once, with no
                // delay. A player under shield, online or being raided each gets its own message.
                Finished.SafeInvoke(this, false, null);
                switch (container.Result)
                {
                    case GetRevengeOpponentResponseResult.PlayerUnderShield:
                        GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.RevengeErrorPlayerUnderShield);
                        break;
                    case GetRevengeOpponentResponseResult.PlayerIsOnline:
                        GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.RevengeErrorPlayerIsOnline);
                        break;
                    case GetRevengeOpponentResponseResult.PlayerIsRaided:
                        GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.RevengeErrorPlayerIsBeingRaided);
                        break;
                    // Any other result only reaches the log, and the user sees no notice.
                    default:
                        Debug.Log(container.Result);
                        break;
                }
            }
        }

        private void MapManagerOnPreviewMapLoadComplete()
        {
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
            // The raid id is read back from the scenario rather than stored in a field of this
            // transition.
            Finished.SafeInvoke(this, true, 
                new RevengeMapPreviewContext(
                    _contextManager,
                    GameLogic.Instance,
                    CityBuilderController.Instance,
                    CameraController.Instance,
                    PlayerMapLoader.Instance.MapContainer,
                    _scenario.RaidId,
                    _model
                )
            );
        }
    }

    
}

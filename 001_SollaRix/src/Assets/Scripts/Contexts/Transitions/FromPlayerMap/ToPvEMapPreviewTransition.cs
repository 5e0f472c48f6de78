/*
 * Moves from the player's map to a preview of a PvE map in two asynchronous stages. First a
 * PveMapLoadingScenario built from the map name fetches the map container, then the MapManager
 * loads that container as a preview map. Each stage's completion handler unsubscribes itself and
 * then either starts the next stage or raises Finished. On success Finished carries a new
 * PvEMapPreviewContext built from singletons and the MapPreviewModel kept from the first stage. On
 * scenario failure it reports false with no context and shows an error notice after a delay.
 */
using System;
using Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios;
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIControllers;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using static SollaRix.Client.GameMath;
using SollaRix.Client.UI;
using SollaRix.Services;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;

namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
    public class ToPvEMapPreviewTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly PveMapLoadingScenario _scenario;
        private readonly MapManager _mapManager;
        /// <summary>
        /// Set only when the scenario succeeds, and read later when the preview map finishes
        /// loading.
        /// </summary>
        private MapPreviewModel _model;

        public ToPvEMapPreviewTransition(IContextManager contextManager, MapManager mapManager, string mapName)
        {
            _contextManager = contextManager;
            _scenario = new PveMapLoadingScenario(mapName);
            _mapManager = mapManager;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            _scenario.Finished += LoadPveMapScenarioOnFinished;
            _scenario.StartScenario();
        }

        void IContextTransition.Stop()
        {
            // Stop detaches both stage handlers, so a callback arriving after Stop no longer
            // reaches this transition.
            _scenario.Finished -= LoadPveMapScenarioOnFinished;
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;

            Finished.SafeInvoke(this, false, null);
        }

        private void LoadPveMapScenarioOnFinished(MapLoadingScenarioBase<PveRaidMapContainer> scenario, bool success, PveRaidMapContainer container)
        {
            _scenario.Finished -= LoadPveMapScenarioOnFinished;

            if (success)
            {
                _model = new MapPreviewModel(container);
                _mapManager.PreviewMapLoadComplete += MapManagerOnPreviewMapLoadComplete;
                _mapManager.LoadPreviewMap(container);
            }
            else
            {
                Finished.SafeInvoke(this, false, null);
                // The error notice is shown 0.6 seconds after Finished has been raised, not at the
                // same moment.
                GameLogic.Instance.AfterSeconds(0.6f, 
                    () =>
                    {
                        GameUI.NotificationLabelComponent.Display(
                            NotificationLabelComponent.ErrorType.UnableToLoadPveMap);
                    });
            }
        }

        private void MapManagerOnPreviewMapLoadComplete()
        {
            _mapManager.PreviewMapLoadComplete -= MapManagerOnPreviewMapLoadComplete;
            Finished.SafeInvoke(this, true, new PvEMapPreviewContext(
                    _contextManager, GameLogic.Instance, CityBuilderController.Instance, SollaRix.Client.Camera.CameraController.Instance, PlayerMapLoader.Instance.MapContainer, _model));
        }
    }
}

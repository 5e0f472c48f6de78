/*
 * Waits for the player's map to become available and then starts the transition to the player map
 * context. Activate subscribes to the identity scenario, and the first notification unsubscribes
 * and starts the transition. Dispose unsubscribes again and destroys the GameObject of an
 * ApplicationLoadingInitializer if one is found.
 */
using Assets.Scripts.Contexts.Transitions;
using Assets.Scripts.UIScreens;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;

namespace Assets.Scripts.Contexts
{
    public sealed class InitialContext : ILocalContext
    {
        private readonly IContextManager _contextManager;
        private readonly PlayerIdentityScenario _playerIdentityScenario;
        private readonly CityBuilderController _cityBuilderController;

        public InitialContext(IContextManager contextManager, PlayerIdentityScenario playerIdentityScenario, CityBuilderController cityBuilderController)
        {
            _contextManager = contextManager;
            _playerIdentityScenario = playerIdentityScenario;
            _cityBuilderController = cityBuilderController;
        }

        public LocalContextType LocalContextType
        {
            get { return LocalContextType.InitialContext; }
        }

        private void OnPlayerMapAvailable(Map map)
        {
            // The handler removes itself first, so a repeated map notification cannot start a
            // second transition.
            _playerIdentityScenario.PlayerMapAvailable -= OnPlayerMapAvailable;

            _contextManager.StartTransition(new InitialContextToPlayerMapContextTransition(_contextManager, _cityBuilderController));
        }

        public void Activate()
        {
            _playerIdentityScenario.PlayerMapAvailable += OnPlayerMapAvailable;
        }

        public void Dispose()
        {
            // Removing a handler that is no longer attached has no effect, so this line also runs
            // cleanly after the map has arrived.
            _playerIdentityScenario.PlayerMapAvailable -= OnPlayerMapAvailable;

            ApplicationLoadingInitializer loadingInitializer = Object.FindObjectOfType<ApplicationLoadingInitializer>() as ApplicationLoadingInitializer;
            if (loadingInitializer != null)
            {
                Object.Destroy(loadingInitializer.gameObject);
            }
        }
    }
}

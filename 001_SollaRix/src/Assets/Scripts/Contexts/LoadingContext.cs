/*
 * Holds the application's loading phase as a local context. A LoadingContextController, given the
 * configured game loading timeout and the load screen controller, drives that phase. LoadGame
 * builds the transition to the first playable context, passing on unchanged the services the
 * constructor stored. That transition doubles as the loading model, so whoever reads LoadingModel
 * sees the transition that is running. TerminateGameLoading stops that same transition, so
 * LoadGame must have run first.
 */
using Assets.Scripts.Client.Network.Scenarios;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.Contexts.Transitions;
using Assets.Scripts.UIScreens.ApplicationLoad;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Scripts;

namespace Assets.Scripts.Contexts
{
    public class LoadingContext : ILocalContext
    {
        /// <summary>
        /// Set only by LoadGame and kept so that TerminateGameLoading can stop the transition that
        /// was started.
        /// </summary>
        private IContextTransition _toInitialContextTransition;
        private readonly IContextManager _contextManager;
        private readonly IContextController _contextController;
        private readonly string _levelName;

        private readonly ApplicationController _applicationController;
        private readonly LoadRepositoriesScenario _loadRepositoriesScenario;
        private readonly PlayerIdentityScenario _playerIdentityScenario;
        private readonly CityBuilderController _cityBuilderController;
        private readonly NetworkLogic _networkLogic;

        public LoadingContext(
            IContextManager contextManager,
            ApplicationController applicationController,
            LoadRepositoriesScenario loadRepositoriesScenario,
            PlayerIdentityScenario playerIdentityScenario,
            CityBuilderController cityBuilderController,
            NetworkLogic networkLogic,
            string levelName)
        {
            _levelName = levelName;
            _contextManager = contextManager;
            _applicationController = applicationController;
            _cityBuilderController = cityBuilderController;
            _playerIdentityScenario = playerIdentityScenario;
            _loadRepositoriesScenario = loadRepositoriesScenario;
            _networkLogic = networkLogic;
            // The controller is built in the constructor, so Activate and Dispose can simply
            // forward to it.
            _contextController = new LoadingContextController(this, SingletonResourcesAsset<GameConst>.Instance.GameLoadingTimeout, ApplicationLoadScreenController.Instance);
        }
        #region Implementation of IContext

        void ILocalContext.Activate()
        {
            _contextController.Activate();
        }

        void ILocalContext.Dispose()
        {
            _contextController.Dispose();
        }

        #endregion

        #region Implementation of ILocalContext

        public LocalContextType LocalContextType
        {
            get {
                return LocalContextType.LoadingContext;
            }
        }

        /// <summary>
        /// Null until LoadGame runs.
        /// </summary>
        public ILoadingModel LoadingModel { get; private set; }

        public void LoadGame()
        {
            var toInitialTransition = new ToInitialContextTransition(
                _contextManager,
                _applicationController,
                _loadRepositoriesScenario,
                _playerIdentityScenario,
                _cityBuilderController,
                _networkLogic,
                _levelName);

            // Both fields hold the same object, seen once as a loading model and once as a
            // stoppable transition. They are set before StartTransition, so they are already in
            // place if the transition reports back during the start.
            LoadingModel = toInitialTransition;
            _toInitialContextTransition = toInitialTransition;

            _contextManager.StartTransition(toInitialTransition);
        }

        public void TerminateGameLoading()
        {
            _toInitialContextTransition.Stop();
        }

        #endregion
    }
    
}

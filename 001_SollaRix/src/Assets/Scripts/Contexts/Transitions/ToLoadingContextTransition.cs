/*
 * Returns to the loading context. It optionally unloads the current map through the IMapLoader,
 * then reloads the scene at build index 0. When the ApplicationController reports that scene
 * loaded, it raises Finished with a new LoadingContext built from singletons and the stored level
 * name. The SceneLoaded handler removes itself on its first index-0 notification, so success is
 * reported once.
 */
using System;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.UIControllers;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.Raid;

namespace Assets.Scripts.Contexts.Transitions
{
    public class ToLoadingContextTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly IMapLoader _mapLoader;
        /// <summary>
        /// Not used by the transition itself; it is handed on to the new LoadingContext.
        /// </summary>
        private readonly string _levelName;
        private readonly ApplicationController _applicationController;
        private readonly bool _unloadMap;

        public ToLoadingContextTransition(IContextManager contextManager, IMapLoader mapLoader, ApplicationController applicationController, bool unloadMap, string levelName)
        {
            _contextManager = contextManager;
            _mapLoader = mapLoader;
            _levelName = levelName;

            _contextManager = contextManager;
            _applicationController = applicationController;
            _unloadMap = unloadMap;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            if (_unloadMap)
            {
                _mapLoader.UnloadMap();
            }

            // Subscribed before LoadLevel is called so the load notification for scene 0 is not
            // missed.
            _applicationController.SceneLoaded += DelayedContextActivation;
            UnityEngine.Application.LoadLevel(0);
        }

        void IContextTransition.Stop()
        {
            // Detaching first means a scene load finishing after Stop does not raise a second,
            // successful Finished.
            _applicationController.SceneLoaded -= DelayedContextActivation;
            Finished.SafeInvoke(this, false, null);
        }

        private void DelayedContextActivation(int levelId)
        {
            // Notifications for any scene other than index 0 are ignored, and the handler stays
            // subscribed.
            if (levelId > 0)
            {
                return;
            }

            _applicationController.SceneLoaded -= DelayedContextActivation;

            Finished.SafeInvoke(this, true,
                new LoadingContext(_contextManager, _applicationController, LoadRepositoriesScenario.Instance, PlayerIdentityScenario.Instance, CityBuilderController.Instance, SollaRix.Client.Network.NetworkLogic.Instance, _levelName));
        }
    }
}

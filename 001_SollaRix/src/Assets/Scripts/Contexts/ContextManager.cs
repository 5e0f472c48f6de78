/*
 * Holds the single active local context and moves between contexts either directly or through
 * transitions. StartTransition cancels any running transition, waits for the clouds to cover the
 * screen when a clouds controller is set, and then starts the new transition. When a transition
 * finishes, listeners hear the result, and on success its context replaces the active one.
 * ChangeContextTo disposes the old context before activating the new one and then reports both
 * context types.
 */
using System;
using Assets.Scripts.Contexts.Transitions;
using Assets.Scripts.UIControllers;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Scripts;
using UnityEngine;

namespace Assets.Scripts.Contexts
{
    public class ContextManager : IContextManager
    {
        /// <summary>
        /// Null before the first context is set and briefly during Reset; ActiveContextType reads
        /// it directly.
        /// </summary>
        private ILocalContext _activeContext;
        /// <summary>
        /// The transition whose Finished event is still handled. A replaced transition is stopped
        /// and unhooked, so its result cannot change the context.
        /// </summary>
        private IContextTransition _currentTransition;
        private CloudsController _cloudsController;

        public static ContextManager Instance { get; private set; }
        public LocalContextType ActiveContextType { get { return _activeContext.LocalContextType; } }

        public ContextManager()
        {
        }

        public event Action TransitionStarted;

        public event Action<bool> TransitionFinished;

        public event Action<LocalContextType, LocalContextType> ContextChanged;

        /// <summary>
        /// A second call logs an error but still replaces Instance, so earlier references keep the
        /// old manager.
        /// </summary>
        public static void CreateContextManagerInstance()
        {
            if (Instance != null)
            {
                Debug.LogError("ContextManager duplicated. It won't affect game, but this behaviour should not happen.");
            }

            Instance = new ContextManager();
        }

        /// <summary>
        /// If reloadRequired is set, a loading transition starts with its flag true. Otherwise the
        /// clouds are cleared. With no active context, a LoadingContext is entered directly; an
        /// existing context is disposed and a loading transition starts with the flag false.
        /// </summary>
        public void Reset(ApplicationController applicationController, string levelName, bool reloadRequired)
        {
            if (reloadRequired)
            {
                StartTransition(new ToLoadingContextTransition(this, PlayerMapLoader.Instance, applicationController, true, levelName));
            }
            else
            {
                InitializeClouds(null);

                if (_activeContext == null)
                {
                    ChangeContextTo(new LoadingContext(
                        this,
                        applicationController,
                        LoadRepositoriesScenario.Instance,
                        PlayerIdentityScenario.Instance,
                        CityBuilderController.Instance,
                        NetworkLogic.Instance,
                        levelName));
                }
                else
                {
                    _activeContext.Dispose();
                    // Cleared after Dispose, so ChangeContextTo does not dispose the same context
                    // again when the transition succeeds.
                    _activeContext = null;

                    StartTransition(new ToLoadingContextTransition(this, PlayerMapLoader.Instance, applicationController, false, levelName));
                }
            }
        }

        /// <summary>
        /// Assigns only when clouds are enabled in GameConst. With clouds disabled the field is
        /// never set, so it stays null.
        /// </summary>
        public void InitializeClouds(CloudsController cloudsController)
        {
            if (SingletonResourcesAsset<GameConst>.Instance.IsCloudsEnabled)
            {
                _cloudsController = cloudsController;
            }
        }

        public void StartTransition(IContextTransition transition)
        {
            if (_currentTransition != null)
            {
                _currentTransition.Finished -= TransitionOnFinished;
                _currentTransition.Stop();
            }

            _currentTransition = transition;

            if (_cloudsController != null)
            {
                // This assignment replaces any earlier callback, so a transition still waiting for
                // clouds is dropped and only the newest one starts once the clouds are shown.
                _cloudsController.CloudsShown = () =>
                {
                    TransitionStarted.SafeInvoke();
                    transition.Finished += TransitionOnFinished;
                    transition.Start();
                };

                _cloudsController.ShowClouds();
            }
            else
            {
                TransitionStarted.SafeInvoke();

                transition.Finished += TransitionOnFinished;
                transition.Start();
            }
        }

        /// <summary>
        /// TransitionFinished fires before the context changes, and it fires on failure too. The
        /// clouds hide only when no newer transition has started meanwhile.
        /// </summary>
        private void TransitionOnFinished(IContextTransition transition, bool success, ILocalContext context)
        {
            if (_currentTransition == transition)
            {
                _currentTransition = null;
            }

            transition.Finished -= TransitionOnFinished;
            TransitionFinished.SafeInvoke(success);

            if (success)
            {
                ChangeContextTo(context);
            }

            if (_currentTransition == null && _cloudsController != null)
            {
                _cloudsController.CloudsShown = null;
                _cloudsController.HideClouds(3);
            }
        }

        public void ChangeContextTo(ILocalContext context)
        {
            if (context == null)
            {
                Debug.LogError("Unable to change context: Incoming context is null.");
                return;
            }

            // None is reported as the previous type for the first context.
            LocalContextType previousContext = LocalContextType.None;

            if (_activeContext != null)
            {
                Debug.Log(string.Format("Changing context from {0} to {1}", _activeContext.LocalContextType, context.LocalContextType));
                previousContext = _activeContext.LocalContextType;
                _activeContext.Dispose();
            }

            _activeContext = context;
            _activeContext.Activate();

            ContextChanged.SafeInvoke(previousContext, _activeContext.LocalContextType);
        }
    }

    public static class ContextManagerLegacyExtensions
    {
        [Obsolete]
        public static bool IsCityBuilderPlayerMapContextActive(this ContextManager contextManager)
        {
            return contextManager.ActiveContextType == LocalContextType.CityBuilderPlayerMap;
        }

        [Obsolete]
        public static bool IsPlayerMapOrPvEPreviewContext(this ContextManager contextManager)
        {
            return contextManager.ActiveContextType == LocalContextType.CityBuilderPlayerMap || contextManager.ActiveContextType == LocalContextType.CityBuilderPvE;
        }
    }
}

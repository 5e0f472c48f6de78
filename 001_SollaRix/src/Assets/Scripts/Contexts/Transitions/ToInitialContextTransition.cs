/*
 * Loads the named level additively and, once it is in, prepares the clouds and camera, records
 * launch timing statistics and hands over an InitialContext when both the design and instance data
 * repositories are available. Start checks the level name, subscribes to connection status
 * changes, begins the async level load and runs the LoadApplication coroutine. If the repositories
 * are not loaded when the level finishes, the transition waits on the repository scenario's
 * success and failure events. Disconnect, repository failure, success and Stop all end through
 * OnFinished, which detaches every handler before raising Finished. Progress averages level load
 * progress with repository progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Contexts.Models;
using Lidgren.Network;
using SollaRix.Client;
using SollaRix.Client.Analytics;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Startup;
using UnityEngine;

namespace Assets.Scripts.Contexts.Transitions
{
    public class ToInitialContextTransition : ILoadingModel, IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly ApplicationController _applicationController;
        private readonly LoadRepositoriesScenario _loadRepositoriesScenario;
        private readonly PlayerIdentityScenario _playerIdentityScenario;
        private readonly CityBuilderController _cityBuilderController;
        private readonly NetworkLogic _networkLogic;
        private readonly string _levelName;
        /// <summary>
        /// Null until Start passes its checks, which keeps Progress at 0 until then.
        /// </summary>
        private AsyncOperation _mapLoadingOperation;

        /// <summary>
        /// Launch milestones timed by TrackEvent; Total marks the end of the launch and is measured
        /// from Start.
        /// </summary>
        private enum ApplicationLaunchEventType
        {
            Start,
            MainSceneLoad,
            ServerDataReceived,
            PlayerMapLoad,
            Total,
        }

        /// <summary>
        /// Unscaled seconds since startup at which each milestone was recorded; recording the same
        /// milestone again overwrites it.
        /// </summary>
        private readonly IDictionary<ApplicationLaunchEventType, float> _time = new Dictionary<ApplicationLaunchEventType, float>();

        public ToInitialContextTransition(IContextManager contextManager, ApplicationController applicationController, LoadRepositoriesScenario loadRepositoriesScenario, PlayerIdentityScenario playerIdentityScenario, CityBuilderController cityBuilderController, NetworkLogic networkLogic, string levelName)
        {
            _levelName = levelName;

            _contextManager = contextManager;

            _applicationController = applicationController;
            _cityBuilderController = cityBuilderController;
            _playerIdentityScenario = playerIdentityScenario;
            _loadRepositoriesScenario = loadRepositoriesScenario;
            _networkLogic = networkLogic;
        }


        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {

            // Both early returns only log an error: they subscribe nothing and do not raise
            // Finished.
            if (string.IsNullOrEmpty(_levelName))
            {
                Debug.LogError("Unable to start transition, LevelName is null or empty!");
                return;
            }

            if (Application.loadedLevelName == _levelName)
            {
                Debug.LogError("Level with provided level name is already loaded!");
                return;
            }

            // Subscribed before the load begins, so a disconnect during loading ends the
            // transition as failed.
            _networkLogic.ConnectionStatusChanged += NetworkLogicOnConnectionStatusChanged;

            _mapLoadingOperation = Application.LoadLevelAdditiveAsync(_levelName);

            // The coroutine is hosted by the ApplicationController because this class is not a
            // MonoBehaviour and cannot run coroutines itself.
            _applicationController.StartCoroutine(LoadApplication(_mapLoadingOperation));
        }

        void IContextTransition.Stop()
        {
            // Stop ends the transition as failed through the same cleanup path as every other
            // exit.
            OnFinished(false, null);
        }

        float ILoadingModel.Progress
        {
            get 
            { 
                // Example: a level load at 0.9 with only the design repository present gives (0.9
                // + 0.5) / 2 = 0.7; a finished load with both repositories gives 1.
                return (_mapLoadingOperation != null) ? (_mapLoadingOperation.progress + _networkLoadingProgress) / 2.0f : 0.0f;
            }
        }

        private IEnumerator LoadApplication(AsyncOperation operation)
        {
            // Yielding the AsyncOperation resumes the coroutine only after the additive level load
            // completes.
            yield return operation;

            _applicationController.AutomaticRestartEnabled = true;

            _applicationController.OnPreloadFinished();

            // Start is never recorded, so its time reads as 0 and this delta equals the seconds
            // since startup at which the main scene became ready.
            TrackEvent(ApplicationLaunchEventType.MainSceneLoad, ApplicationLaunchEventType.Start);

            ContextManager.Instance.InitializeClouds(GameUI.CloudsController);

            var cam = GameUI.Camera;
            // Missing camera or Camera component is only logged; the launch continues either way.
            if (cam == null)
            {
                Debug.LogError("Camera is null!");
            }
            else
            {
                var cameraComponent = cam.GetComponent<Camera>();

                if (cameraComponent == null)
                {
                    Debug.LogError("Component is null");
                }
                else
                {
                    GameUI.Camera.GetComponent<Camera>().enabled = true;
                }
            }

            // ServerDataReceived is not recorded anywhere in this class, so its time reads as 0
            // and the PlayerMapLoad delta is also its absolute time.
            TrackEvent(ApplicationLaunchEventType.PlayerMapLoad, ApplicationLaunchEventType.ServerDataReceived);
            TrackEvent(ApplicationLaunchEventType.Total, ApplicationLaunchEventType.Start);

            // The repositories may already be loaded by the time the level is ready; otherwise
            // completion waits for the scenario's events.
            if (_loadRepositoriesScenario.DesignRepository != null && _loadRepositoriesScenario.InstanceRepository != null)
            {
                OnFinished(true, new InitialContext(_contextManager, _playerIdentityScenario, _cityBuilderController));
            }
            else
            {
                _loadRepositoriesScenario.LoadRepositoriesFinished += LoadRepositoriesScenarioOnLoadRepositoriesFinished;
                _loadRepositoriesScenario.RepositoriesLoadingFailed += LoadRepositoriesScenarioOnRepositoriesLoadingFailed;
            }
        }

        private void LoadRepositoriesScenarioOnRepositoriesLoadingFailed()
        {
            OnFinished(false, null);
        }

        private void LoadRepositoriesScenarioOnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer, InstanceDataRepositoryContainer instanceDataRepositoryContainer)
        {
            // A null container from either repository counts as a failed load.
            if (designDataRepositoryContainer == null || instanceDataRepositoryContainer == null)
            {
                OnFinished(false, null);
            }
            else
            {
                OnFinished(true, new InitialContext(_contextManager, _playerIdentityScenario, _cityBuilderController));
            }
        }

        /// <summary>
        /// Records e at the current time, then sends the seconds elapsed since prev was recorded.
        /// </summary>
        private void TrackEvent(ApplicationLaunchEventType e, ApplicationLaunchEventType prev = ApplicationLaunchEventType.Start)
        {
            SetEventTime(e);
            var deltaTime = GetEventDeltaTime(prev, e);

            SendEvent(e, deltaTime);
        }

        private void SetEventTime(ApplicationLaunchEventType e)
        {
            _time[e] = Time.unscaledTime;
        }

        private float GetEventTime(ApplicationLaunchEventType e)
        {
            float t;
            // TryGetValue leaves t at 0 for a milestone never recorded, so no exception is thrown
            // for missing keys.
            _time.TryGetValue(e, out t);

            return t;
        }

        private float GetEventDeltaTime(ApplicationLaunchEventType fromEvent, ApplicationLaunchEventType toEvent)
        {
            return GetEventTime(toEvent) - GetEventTime(fromEvent);
        }

        private static void SendEvent(ApplicationLaunchEventType e, float deltaTime)
        {
            // The delta is sent with two decimals, e.g. 3.456 seconds becomes "3.46".
            StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.ApplicationLaunch,
                new Dictionary<string, string>
                {
                    {"Application_Launch_Event_Type", e.ToString()},
                    {"Application_Launch_Event_Delta_Time", deltaTime.ToString("F2")}
                });
        }

        private void OnFinished(bool result, ILocalContext context)
        {
            // All three handlers are removed before Finished is raised, so later network or
            // repository events no longer reach this transition.
            _networkLogic.ConnectionStatusChanged -= NetworkLogicOnConnectionStatusChanged;
            _loadRepositoriesScenario.LoadRepositoriesFinished -= LoadRepositoriesScenarioOnLoadRepositoriesFinished;
            _loadRepositoriesScenario.RepositoriesLoadingFailed -= LoadRepositoriesScenarioOnRepositoriesLoadingFailed;
            Finished.SafeInvoke(this, result, context);
        }

        private void NetworkLogicOnConnectionStatusChanged(NetConnectionStatus netConnectionStatus, string s)
        {
            // Only a Disconnected status ends the transition; every other status is ignored.
            if (netConnectionStatus == NetConnectionStatus.Disconnected)
            {
                OnFinished(false, null);
            }
        }

        /// <summary>
        /// Adds 0.5 for each repository present on the scenario singleton, giving 0, 0.5 or 1.
        /// </summary>
        private float _networkLoadingProgress
        {
            get 
            { 
                return ((LoadRepositoriesScenario.Instance.DesignRepository == null)  ? 0.0f : 0.5f) + 
                    ((LoadRepositoriesScenario.Instance.InstanceRepository == null) ? 0.0f : 0.5f); 
            }
        }
    }
}

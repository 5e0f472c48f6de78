/*
 * Application-wide singleton created by Initialize on a new GameObject together with the restart
 * component. In Start it makes sure a ContextManager exists, listens for context changes and
 * resets to the main level. Context changes update the scene index that Restart uses, and
 * Reconnect counts attempts until Restart clears them.
 */
using System;
using Assets.Scripts.Contexts;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.Scripts
{
    public sealed class ApplicationController : MonoBehaviour
    {
        #region Fields

        private bool _automaticRestartEnabled;

        private int _reconnectAttempts;

        /// <summary>
        /// 0 while the loading context is active and 1 for any other context; Restart passes true
        /// to ContextManager.Reset only when it is above 0.
        /// </summary>
        private int _currentSceneIndex;

        #endregion Fields

        #region Properties

        public static ApplicationController Instance { get; private set; }

        public event Action<int> SceneLoaded;

        public bool AutomaticRestartEnabled
        {
            get { return _automaticRestartEnabled; }
            set
            {
                _automaticRestartEnabled = value;
                // Disabling automatic restart marks pauses as intended so the restart component
                // skips its check. Until this setter runs, that component keeps its own default of
                // false, so restarts stay active even though this property reads false.
                ApplicationRestartController.IntendedPause = !_automaticRestartEnabled;
            }
        }

        public int ReconnectAttempts
        {
            get { return _reconnectAttempts; }
        }

        public ApplicationRestartControllerComponent ApplicationRestartController { get; private set; }

        #endregion Properties

        #region Events

        public void OnPreloadFinished()
        {
        }

        #endregion Events

        #region Public Methods

        public static void Reconnect()
        {
            // Static, so it needs Initialize to have run; Instance must not be null here.
            Instance._reconnectAttempts++;
            ConnectionScenario.Instance.Reconnect();
        }

        public void Restart()
        {
            _reconnectAttempts = 0;
            ContextManager.Instance.Reset(this, SingletonResourcesAsset<GameConst>.Instance.MainLevelName, _currentSceneIndex > 0);
        }

        public static void Initialize()
        {
            if (Instance != null)
            {
                Debug.LogError("Attempt to reinitialize ApplicationController denied!");
                return;
            }

            GameObject go = new GameObject("ApplicationController").DontDestroyOnLoad();
            Instance = go.AddComponent<ApplicationController>();
            // Stored so AutomaticRestartEnabled can update the restart component's IntendedPause
            // flag.
            Instance.ApplicationRestartController = go.AddComponent<ApplicationRestartControllerComponent>();

            go.AddComponent<ChartboostSDK.Chartboost>();
        }

        private void OnContextChanged(LocalContextType previousContextType, LocalContextType newContextType)
        {
            switch (newContextType)
            {
                case LocalContextType.LoadingContext:
                    _currentSceneIndex = 0;
                    break;
                case LocalContextType.InitialContext:
                    _currentSceneIndex = 1;
                    break;
                default:
                    _currentSceneIndex = 1;
                    break;
            }
        }

        #endregion Public Methods

        #region Unity Messages

        // Use this for initialization
        private void Start()
        {
            // A controller placed in a scene rather than created by Initialize is not the
            // singleton, so it logs an error and destroys itself.
            if (Instance != this)
            {
                Debug.LogError("ApplicationController exists in scene!", gameObject);
                this.Destroy();
            }

            if (ContextManager.Instance == null)
            {
                ContextManager.CreateContextManagerInstance();
            }

            ContextManager.Instance.ContextChanged += OnContextChanged;
            // The first reset passes false for the flag that Restart derives from the scene index.
            ContextManager.Instance.Reset(this, SingletonResourcesAsset<GameConst>.Instance.MainLevelName, false);
        }

        private void OnLevelWasLoaded(int levelId)
        {
            SceneLoaded.SafeInvoke(levelId);
        }

        private void OnDestroy()
        {
            // Unsubscribes the context handler so ContextManager does not keep calling a destroyed
            // controller.
            ContextManager.Instance.ContextChanged -= OnContextChanged;
        }

        #endregion Unity Messages
    }
}

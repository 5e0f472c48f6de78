/*
 * Shows a lost-connection panel with a retry button in three cases: the device has no internet,
 * reconnect attempts run out after a disconnect, or repository loading fails. Awake wires the
 * handlers and hides the panel, and OnDestroy unwires them. Once the panel is shown after
 * disconnects, the Disconnected handler is removed, so later disconnects are no longer handled
 * here. Only Retry, which restarts the application, hides it again. The panel stays hidden while
 * the server is in maintenance.
 */
using SollaRix.Scripts;
using SollaRix.Client;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.UIScreens.LostServerConnection
{
    public sealed class LostServerConnectionScreenController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _container;

        [SerializeField]
        private UIButtonController _retryButton;

        private void Awake()
        {
            // Returning early leaves no handler subscribed, so this panel will never appear.
            if (_container == null)
            {
                Debug.LogError("Container reference missing", this);
                return;
            }

            if (_retryButton == null)
            {
                Debug.LogError("RetryButton reference missing!", this);
                return;
            }

            ConnectionScenario.Instance.Disconnected += OnDisconnected;
            _retryButton.Click += RetryButtonOnClick;
            Show(false);

            LoadRepositoriesScenario.Instance.RepositoriesLoadingFailed += OnRepositoriesLoadingFailed;
        }

        private void Update()
        {
            // Checked every frame; while the network is unreachable the panel is forced on.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ConnectionScenario.Instance.Disconnected -= OnDisconnected;
                Show(true);
            }
        }

        private void OnDestroy()
        {
            if (_retryButton != null)
            {
                _retryButton.Click -= RetryButtonOnClick;
            }

            LoadRepositoriesScenario.Instance.RepositoriesLoadingFailed -= OnRepositoriesLoadingFailed;
            ConnectionScenario.Instance.Disconnected -= OnDisconnected;
        }

        private void OnDisconnected()
        {
            var maxReconnectAttempts = SingletonResourcesAsset<GameConst>.Instance.MaxReconnectAttempts;
            var count = ApplicationController.Instance.ReconnectAttempts;

            // With a maximum of 3, counts 0, 1 and 2 trigger a reconnect and a count of 3 shows
            // the panel.
            if (count < maxReconnectAttempts)
            {
                ApplicationController.Reconnect();
            }
            else
            {
                ConnectionScenario.Instance.Disconnected -= OnDisconnected;
                Show(true);
            }
        }

        public void Show(bool show)
        {
            if (_container != null)
            {
                // Maintenance overrides the show flag and keeps the panel hidden.
                _container.SetActive(!ConnectionScenario.Instance.IsServerOnMaintenance && show);
            }
        }

        private void OnRepositoriesLoadingFailed()
        {
            // One-shot handler that unsubscribes itself before showing the panel.
            LoadRepositoriesScenario.Instance.RepositoriesLoadingFailed -= OnRepositoriesLoadingFailed;
            Show(true);
        }

        private void RetryButtonOnClick(UIButtonController uiButtonController)
        {
            Show(false);
            ApplicationController.Instance.Restart();
        }
    }
}

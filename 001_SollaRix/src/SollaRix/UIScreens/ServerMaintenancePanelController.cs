/*
 * Shows a maintenance panel when the connection scenario reports server maintenance. Awake
 * subscribes to both ServerOnMaintenance and Connected. Whichever event fires first detaches both
 * handlers, so the panel appears at most once and a maintenance notice after a successful
 * connection is ignored. OnDestroy detaches them again, which does nothing if they are already
 * gone.
 */
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace SollaRix.UIScreens {
    public class ServerMaintenancePanelController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _uiObject;

        [SerializeField]
        private UILabel _uiLabel;

        private void Awake() {
            if (_uiObject == null) {
                Debug.LogError("uiObject is unspecified");
            }

            ConnectionScenario.Instance.ServerOnMaintenance += OnServerOnMaintenance;
            ConnectionScenario.Instance.Connected += OnConnected;
        }

        private void OnDestroy() {
            ConnectionScenario.Instance.ServerOnMaintenance -= OnServerOnMaintenance;
            ConnectionScenario.Instance.Connected -= OnConnected;
        }

        private void OnConnected() {
			ConnectionScenario.Instance.ServerOnMaintenance -= OnServerOnMaintenance;
            ConnectionScenario.Instance.Connected -= OnConnected;
        }

        private void OnServerOnMaintenance(string maintenananceText) {
			ConnectionScenario.Instance.ServerOnMaintenance -= OnServerOnMaintenance;
			ConnectionScenario.Instance.Connected -= OnConnected;

			_uiObject.SetActive(true);
            _uiLabel.text = maintenananceText;
        }
    }
}

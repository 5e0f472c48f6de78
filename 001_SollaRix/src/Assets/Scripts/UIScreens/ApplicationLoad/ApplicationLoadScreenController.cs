/*
 * Runs the loading screen: it shows load progress, prepares the registration screen, and creates
 * the lost-connection and server-maintenance screens beside itself on the same layer. Awake
 * publishes the component through the static Instance, and Initialize supplies the loading model
 * that Update reads every frame. A castle-under-attack notice is handled as a one-shot chain: the
 * attack event shows the notice and switches the subscription to the login event, whose handler
 * hides it. OnDestroy detaches both handlers and clears Instance.
 */
using System;
using Assets.Scripts.Contexts.Models;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.UIScreens;
using SollaRix.UIScreens.LostServerConnection;
using UnityEngine;

namespace Assets.Scripts.UIScreens.ApplicationLoad {
    public sealed class ApplicationLoadScreenController : MonoBehaviour {
        [SerializeField]
        private GameObject _panel;

        [SerializeField]
        private UIProgressBar _loadProcessProgressBar;

        [SerializeField]
        private RegistrationScreen _registrationScreen;

        [SerializeField]
        private LostServerConnectionScreenController _lostServerConnectionScreenPrefab;

        [SerializeField]
        private CastleUnderAttackScreen _castleUnderAttackScreen;

        [SerializeField]
        private IncorrectClientVersionPanelController _incorrectClientVersionScreen;

        [SerializeField]
        private ServerMaintenancePanelController _serverMaintenancePanelControllerPrefab;

        private LostServerConnectionScreenController _lostServerConnectionScreen;

        private ServerMaintenancePanelController _serverMaintenancePanelController;

        public LostServerConnectionScreenController LostServerConnectionScreen {
            get { return _lostServerConnectionScreen; }
        }

        /// <summary>
        /// Set by Initialize; until then the progress bar stays at 0.
        /// </summary>
        private ILoadingModel _loadingModel;

        private static ApplicationLoadScreenController _instance;

        public static ApplicationLoadScreenController Instance {
            get { return _instance; }
        }

        public void Initialize(ILoadingModel loadingModel) {
            _loadingModel = loadingModel;
        }

        private void Awake() {
            // The last instance to wake wins; OnDestroy resets this to null.
            _instance = this;

            if (_panel == null) {
                Debug.LogError("Panel reference missing!", this);
            } else {
                _panel.SetActive(true);
            }

            if (_loadProcessProgressBar == null) {
                Debug.LogError("LoadProcessProgressBar reference missing!", this);
            }

            if (_registrationScreen == null) {
                Debug.LogError("RegistrationScreen reference missing!", this);
            } else {
                _registrationScreen.gameObject.SetLayer(gameObject.layer);
                _registrationScreen.Init();
            }

            if (_lostServerConnectionScreenPrefab == null) {
                Debug.LogError("LostServerConnectionScreenPrefab reference missing!", this);
            } else if (_lostServerConnectionScreen == null) {
                // The non-generic Instantiate returns Object, so the result is cast; the copy
                // becomes a sibling of this screen under the same parent.
                _lostServerConnectionScreen = Instantiate(_lostServerConnectionScreenPrefab, Vector3.zero, Quaternion.identity) as LostServerConnectionScreenController;

                if (_lostServerConnectionScreen != null) {
                    _lostServerConnectionScreen.gameObject.SetLayer(gameObject.layer);
                    // Assigning parent keeps the world transform, so the local scale is reset to
                    // one afterwards.
                    _lostServerConnectionScreen.transform.parent = transform.parent;
                    _lostServerConnectionScreen.transform.localScale = Vector3.one;
                }
            }

            if (_castleUnderAttackScreen == null) {
                Debug.LogError("CastleUnderAttackScreen reference missing!", this);
            } else {
                _castleUnderAttackScreen.gameObject.SetLayer(gameObject.layer);
                // Subscribed only when the screen reference is set, because the handler shows that
                // screen.
                PlayerIdentityScenario.Instance.PlayerCastleUnderAttack += OnPlayerCastleUnderAttack;
            }

            if (_incorrectClientVersionScreen != null) {
                _incorrectClientVersionScreen.gameObject.SetLayer(gameObject.layer);
            } else {
                Debug.LogError("IncorrectClientVersionScreen reference missing!", this);
            }

            if (_serverMaintenancePanelControllerPrefab == null) {
                Debug.LogError("ServerMaintenancePanelControllerPrefab reference missing", this);
            } else if (_serverMaintenancePanelController == null) {
                _serverMaintenancePanelController = Instantiate(_serverMaintenancePanelControllerPrefab);

                if (_serverMaintenancePanelController == null) {
                    Debug.LogError("Unable to instantiate ServerMaintenancePanel");
                } else {
                    _serverMaintenancePanelController.gameObject.SetLayer(gameObject.layer);
                    // Passing false keeps the prefab's local position, rotation and scale under
                    // the new parent, unlike the parent assignment used for the lost-connection
                    // screen.
                    _serverMaintenancePanelController.transform.SetParent(transform.parent, false);
                }
            }
        }

        private void Update() {
            if (_loadProcessProgressBar != null) {
                _loadProcessProgressBar.value = _loadingModel == null ? 0 : _loadingModel.Progress;
            }
        }

        private void OnDestroy() {
            // Removing a handler that was never added is a no-op, so both events can be detached
            // whatever stage the attack chain reached.
            PlayerIdentityScenario.Instance.PlayerCastleUnderAttack -= OnPlayerCastleUnderAttack;
            PlayerIdentityScenario.Instance.PlayerLogin -= OnPlayerLogin;
            _instance = null;
        }

        private void OnPlayerCastleUnderAttack(TimeSpan attackDuration) {
            // Unsubscribing first means one subscription shows the notice at most once.
            PlayerIdentityScenario.Instance.PlayerCastleUnderAttack -= OnPlayerCastleUnderAttack;

            _castleUnderAttackScreen.Show(attackDuration);
            // The notice stays up until the next login event, whose handler removes itself and
            // hides it.
            PlayerIdentityScenario.Instance.PlayerLogin += OnPlayerLogin;
        }

        private void OnPlayerLogin() {
            PlayerIdentityScenario.Instance.PlayerLogin -= OnPlayerLogin;

            _castleUnderAttackScreen.Hide();
        }
    }
}

/*
 * A click restarts the player identity flow through PlayerIdentityScenario's shared instance.
 */
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

namespace Assets.Scripts.UIControllers {
    public sealed class UIRestartButtonController : MonoBehaviour {
        public void OnClick() {
            PlayerIdentityScenario.Instance.Restart();
        }
    }
}

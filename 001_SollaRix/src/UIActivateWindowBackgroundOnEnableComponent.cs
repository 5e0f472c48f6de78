/*
 * While its object is enabled, shows the shared window background. A click on the background hides
 * the target object and then removes the background. Both steps are skipped when GameUI has no
 * instance.
 */
using SollaRix.Client.UI;
using UnityEngine;

public class UIActivateWindowBackgroundOnEnableComponent : MonoBehaviour {
    [SerializeField]
    private GameObject _target;

	private void OnEnable() {
        GameUI gameUi = GameUI.Instance;
        if (gameUi != null) {
            gameUi.EnableWindowBackground(OnClick);
        }
    }

    private void OnClick() {
        if (_target != null) {
            _target.SetActive(false);
        }
        GameUI gameUi = GameUI.Instance;
        if (gameUi != null) {
            gameUi.DisableWindowBackground();
        }
    }
}

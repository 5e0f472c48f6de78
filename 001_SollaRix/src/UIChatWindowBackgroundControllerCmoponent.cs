/*
 * On enable, shows the shared window background with a callback that calls Play(true, false) on
 * this object's UIPlayAnimation. _isPlaying blocks a second play until OnDisable clears it and
 * removes the background.
 */
using SollaRix.Client.UI;
using UnityEngine;

public class UIChatWindowBackgroundControllerCmoponent : MonoBehaviour {
    private UIPlayAnimation _playAnimation;

    public GameUI GameUI {
        get { return GameUI.Instance; }
    }

	private void Awake () {
	    _playAnimation = GetComponent<UIPlayAnimation>();
	}

    private bool _isPlaying;
    private void OnEnable() {
        GameUI.EnableWindowBackground(() => {
            if (_playAnimation != null && !_isPlaying) {
                _playAnimation.Play(true, false);
                _isPlaying = true;
            }
        });
    }

    private void OnDisable() {
        _isPlaying = false;
        GameUI.DisableWindowBackground();
    }
}

/*
 * Drives an ultimate button whose foreground sprite drains as a cooldown indicator. Reset fires
 * the selected ultimate through the popup list controller and starts DelayedStart, which waits
 * until the character's normalized cooldown drops below 1 before showing a full foreground. Update
 * then calls Redraw every frame to shrink the fill, and releasing the press stops the ultimate.
 */
using System.Collections;
using SollaRix.Client.Character;
using UnityEngine;

namespace Assets.Scripts.UIControllers {
    public class UltimateButtonController : MonoBehaviour {
        public UISprite ButtonForeground;
        public UltimatesPopupListController UltimatesPopupListController;

        public float UltimateCooldownTime = 5.0f;

        /// <summary>
        /// True from the moment DelayedStart reveals the foreground until Redraw hides it; while it
        /// is true, Reset does nothing.
        /// </summary>
        private bool _isActive;
        private float _time;

        private void Start() {
        }

        private void Update() {
            Redraw();
        }

        private void Reset() {
            if (!_isActive) {
                UltimatesPopupListController.FireUltimate();

                StartCoroutine(DelayedStart());
            }
        }

        private IEnumerator DelayedStart() {
            while (CharacterManager.Instance.GetUltimateCurrentCooldownTimeNormalized >= 1.0f) {
                yield return null;
            }

            _isActive = true;
            _time = 0;
            ButtonForeground.gameObject.SetActive(true);
            ButtonForeground.fillAmount = 1;
        }

        private void Redraw() {
            if (_isActive) {
                if (_time <= CharacterManager.Instance.GetUltimateTotalCooldownTime) {
                    // Fill falls linearly with elapsed time: with a total cooldown of 10 and _time
                    // at 2.5, fill is 1 - 0.25 = 0.75.
                    ButtonForeground.fillAmount = 1 - _time / CharacterManager.Instance.GetUltimateTotalCooldownTime;
                    _time += Time.deltaTime;
                }
                else {
                    ButtonForeground.gameObject.SetActive(false);
                    _isActive = false;
                }
            }
        }

        private void OnPress(bool isPressed) {
            if (!isPressed) {
                UltimatesPopupListController.StopUltimate();
            }
        }
    }
}

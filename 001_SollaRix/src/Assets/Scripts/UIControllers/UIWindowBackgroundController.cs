/*
 * Controls a window background: Show and Hide toggle its GameObject, and OnClick passes this
 * controller to the Click subscribers, but only while the component is enabled and the event has
 * at least one subscriber.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIControllers {
    public class UIWindowBackgroundController : MonoBehaviour {
        private UIWidget _widget;

        public event Action<UIWindowBackgroundController> Click;

        public void Show() {
            gameObject.SetActive(true);
        }

        public void Hide() {
            gameObject.SetActive(false);
        }

        private void Awake() {
            _widget = gameObject.GetComponent<UIWidget>();

            if (_widget == null) {
                Debug.LogError("Widget reference missing", this);
            }
        }

        private void OnClick() {
            if (enabled && Click != null) {
                Click(this);
            }
        }
    }
}

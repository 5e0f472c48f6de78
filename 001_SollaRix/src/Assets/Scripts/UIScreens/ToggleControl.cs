/*
 * Serializable pair of sprites that shows a checked state. Setting Checked to true shows Active
 * and hides Passive, false does the reverse, and any sprite left unassigned is skipped.
 */
namespace Assets.Scripts.UIScreens {
    using System;
    using UnityEngine;

    [Serializable]
    public sealed class ToggleControl {
        public UISprite Active;
        public UISprite Passive;

        private bool _checked;

        public bool Checked {
            get {
                return _checked;
            }

            set {
                _checked = value;

                if (Active != null) {
                    Active.gameObject.SetActive(_checked);
                }

                if (Passive != null) {
                   Passive.gameObject.SetActive(!_checked);
                }
            }
        }
    }
}

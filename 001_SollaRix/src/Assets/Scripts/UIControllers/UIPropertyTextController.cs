/*
 * Shows a titled value with an optional icon in UI widgets. The Title and Value setters store the
 * string and copy it into the matching label when one is assigned, so the getters return the last
 * value set even when no label is bound. Icon calls reach the sprite only when it is assigned.
 * Awake logs each missing reference but lets the component keep running.
 */
using SollaRix.Client.Extensions.AtlasTools;
using UnityEngine;

namespace Assets.Scripts.UIControllers {
    public sealed class UIPropertyTextController : MonoBehaviour {
        [SerializeField]
        private UILabel _titleLabel;

        [SerializeField]
        private UILabel _valueLabel;

        [SerializeField]
        private UISprite _iconSprite;

        private string _value;
        private string _title;

        public string Title {
            get { return _title; }
            set {
                _title = value;
                if (_titleLabel != null) {
                    _titleLabel.text = value;
                }
            }
        }

        public string Value {
            get { return _value; }
            set {
                _value = value;
                if (_valueLabel != null) {
                    _valueLabel.text = value;
                }
            }
        }

        /// <summary>
        /// Passes the sprite, iconData and pixelPerfect to AtlasHolder.ShowIcon, which does the
        /// drawing; with no sprite assigned the call does nothing.
        /// </summary>
        public void ShowIcon(string iconData, bool pixelPerfect = false) {
            if (_iconSprite != null) {
                AtlasHolder.ShowIcon(_iconSprite, iconData, pixelPerfect);
            }
        }

        public void HideIcon() {
            if (_iconSprite != null) {
                _iconSprite.gameObject.SetActive(false);
            }
        }

        public void SetActive(bool isActive) {
            gameObject.SetActive(isActive);
        }

        private void Awake() {
            if (_titleLabel == null) {
                Debug.LogError("TitleLabel reference missing!", this);
            }

            if (_valueLabel == null) {
                Debug.LogError("ValueLabel reference missing!", this);
            }

            if (_iconSprite == null) {
                Debug.LogError("IconSprite reference missing!", this);
            }
        }
    }
}

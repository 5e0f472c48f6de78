/*
 * Fades the sprite on this object out while its toggle is on and back in while it is off. The
 * component reacts to the toggle's change event only while it is enabled.
 */
using UnityEngine;

namespace Assets.Scripts.UIControllers.CustomToggleControllers
{
    public class ToggleAlpha : MonoBehaviour
    {
        private UIToggle _toggle;

        private UISprite _sprite;

        public void OnEnable()
        {
            if (_toggle == null)
            {
                _toggle = GetComponent<UIToggle>();
            }

            if (_sprite == null)
            {
                _sprite = GetComponent<UISprite>();
            }

            if (_toggle != null)
            {
                // Removed again in OnDisable, so OnToggle runs only while this component is
                // enabled.
                EventDelegate.Add(_toggle.onChange, OnToggle);
            }
        }

        private void OnDisable()
        {
            if (_toggle != null)
            {
                EventDelegate.Remove(_toggle.onChange, OnToggle);
            }
        }

        private void OnToggle()
        {
           if (_sprite != null)
            _sprite.alpha = _toggle.value ? 0 : 1;
        }
    }
}

/*
 * Drives one status icon widget made of a label, optional resource sprites and a background. The
 * background's top edge follows either the label or the sprite container. ShowResourceIcon and
 * HideResourceIcon toggle the sprites and retarget that top anchor. AnchorTo pins the whole widget
 * to a world transform, such as a tile's top anchor.
 */
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons
{
    public sealed class UIBuildingStatusIconControl : MonoBehaviour
    {
        [SerializeField] private UIWidget _widget;
        [SerializeField] private UIWidget _backgroundWidget;
        [SerializeField] private UILabel _label;
        [SerializeField] private UIWidget _iconsContainer;

        /// <summary>
        /// Pairs each resource type with its sprite; entries whose sprite is null are skipped when
        /// toggling.
        /// </summary>
        [SerializeField] private IconPair[] _icons;

        /// <summary>
        /// Serializable so the type-to-sprite list can be edited in the inspector.
        /// </summary>
        [System.Serializable]
        public class IconPair
        {
            public ResourceTypes ResourceType;

            public UISprite Sprite;
        }

        private string _text = string.Empty;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // The text is kept even when no label is assigned, so the getter still returns it.
                _text = value;

                if (_label != null)
                {
                    _label.text = value;
                }
            }
        }

        public void ShowResourceIcon(ResourceTypes resourceType)
        {
            // With no icon list nothing changes, including the background anchor.
            if (_icons == null) return;

            foreach (var iconPair in _icons)
            {
                var sprite = iconPair.Sprite;

                if (sprite != null)
                {
                    // Only sprites whose type matches resourceType stay active; sprites for other
                    // types are turned off.
                    sprite.gameObject.SetActive(resourceType == iconPair.ResourceType);
                }
            }

            // Pointing the background's top anchor at the icons container stretches the background
            // over the sprite. SetDirty and ResetAnchors apply the new target.
            var anchorPoint = _backgroundWidget.topAnchor;

            anchorPoint.target = _iconsContainer.transform;

            _backgroundWidget.SetDirty();
            _backgroundWidget.ResetAnchors();
        }

        public void HideResourceIcon()
        {
            if (_icons == null) return;

            foreach (var iconPair in _icons)
            {
                var sprite = iconPair.Sprite;

                if (sprite != null)
                {
                    sprite.gameObject.SetActive(false);
                }
            }

            var anchorPoint = _backgroundWidget.topAnchor;

            // With no sprite shown, the background's top edge goes back to the label.
            anchorPoint.target = _label.transform;

            _backgroundWidget.SetDirty();
            _backgroundWidget.ResetAnchors();
        }

        public void AnchorTo(Transform transform)
        {
            // Passing null, as the pool return does, detaches the widget from any tile.
            _widget.SetAnchor(transform);
            _widget.ResetAnchors();
        }

        private void Awake()
        {
            // Only _widget falls back to a UIWidget on the same object; the other references just
            // log an error when missing.
            if (_widget == null)
            {
                _widget = GetComponent<UIWidget>();

                if (_widget == null)
                {
                    Debug.LogError("Widget reference missing!", this);
                }
            }

            if (_backgroundWidget == null)
            {
                Debug.LogError("BackgroundWidget reference missing!", this);
            }

            if (_label == null)
            {
                Debug.LogError("Label reference missing!", this);
            }

            if (_iconsContainer == null)
            {
                Debug.LogError("Widget reference missing!", this);
            }
        }

        /// <summary>
        /// Inspector context-menu entries for trying out the icon states in the editor.
        /// </summary>
        [ContextMenu("Show gold icon")]
        private void ShowGoldIcon()
        {
            ShowResourceIcon(ResourceTypes.Gold);
        }

        [ContextMenu("Hide icon")]
        private void HideIcon()
        {
            HideResourceIcon();
        }

        [ContextMenu("Update anchors")]
        private void UpdateAnchors()
        {
            _backgroundWidget.UpdateAnchors();
        }
    }
}

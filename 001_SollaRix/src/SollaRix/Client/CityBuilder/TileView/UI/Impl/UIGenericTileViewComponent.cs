/*
 * Shows one upgrade sticker widget for a tile. Initialize clones the widget template from the
 * settings, puts the clone under the shared stickers manager object, anchors it to the tile and
 * hides it. After that, DisplayUpgradeSticker (reached through the base UpgradeStickerVisible
 * setter) toggles and re-anchors it, Update rescales it when the camera zoom changes, and
 * OnDestroy removes it. Settings must be assigned before Initialize, which the settings
 * component's CreateView does.
 */
using SollaRix.Client.Extensions;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI.Impl
{
    public sealed class UIGenericTileViewComponent : UITileViewComponentBase
    {
        #region Fields

        private UIWidget _widget;
        private float _lastOrthographicSize;

        #endregion

        #region Properties

        public UIGenericTileViewSettingsComponent Settings { get; set; }

        #endregion

        #region MonoBehaviour

        /// <summary>
        /// Does nothing until Initialize has made a widget. The zoom check comes second, so the
        /// base class only starts tracking the camera size once there is something to scale.
        /// </summary>
        private void Update()
        {
            if (_widget == null)
            {
                return;
            }

            if (OrthographicSizeChanged)
            {
                _widget.transform.localScale = Vector3.one * ScaleFactor;
            }
        }

        private void OnDestroy()
        {
            if (_widget == null)
            {
                return;
            }
          
            // The widget is parented under the stickers manager, not under this object, so it is
            // destroyed here explicitly.
            _widget.gameObject.Destroy();
            _widget = null;
        }

        #endregion
        #region Implementation of UITileViewComponentBase

        public override void Initialize(TileComponent tileComponent)
        {
            // Repeat calls are ignored once a widget exists. If the template was missing, nothing
            // was made, so a later call tries again.
            if (_widget != null)
            {
                return;
            }

            if (Settings.UpgradeSticker.Anchor == null)
            {
                var controller = UIAnchorsController.GetOrAttach(tileComponent);
                Settings.UpgradeSticker.Anchor = controller.BottomAnchor;
            }

            if (Settings.UpgradeSticker.Template == null)
            {
                Debug.LogError("Template reference missing!", this);
                return;
            }

            _widget = Instantiate(Settings.UpgradeSticker.Template);
            _widget.transform.parent = UIBuildingsUpgradeStickersManagerComponent.Instance.transform;
            // Scale is reset after reparenting. Update applies the zoom-based scale on its first
            // frame, because the base's stored size starts at zero.
            _widget.transform.localScale = Vector3.one;
            _widget.SetAnchor(Settings.UpgradeSticker.Anchor);
            _widget.ResetAndUpdateAnchors();
            _widget.gameObject.SetActive(false);
        }

        protected override void DisplayUpgradeSticker(bool visible)
        {
            if (_widget != null)
            {
                _widget.gameObject.SetActive(visible);
                _widget.SetAnchor(Settings.UpgradeSticker.Anchor);
                _widget.ResetAndUpdateAnchors();
            }
        }

        #endregion
    }
}

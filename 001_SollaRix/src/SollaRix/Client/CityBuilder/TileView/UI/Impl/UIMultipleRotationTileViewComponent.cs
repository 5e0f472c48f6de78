/*
 * Shows a tile's upgrade sticker in one of up to four variants, one per tile rotation. Initialize
 * clones one widget per settings entry, parents each under the shared stickers manager, anchors it
 * and hides it. DisplayUpgradeSticker reads the tile's current rotation and lets ShowStickers
 * activate only the matching widget. Update rescales all widgets when the camera zoom changes, and
 * OnDestroy destroys them. Settings must be assigned first, which the settings component's
 * CreateView does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Extensions;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI.Impl
{
    public sealed class UIMultipleRotationTileViewComponent : UITileViewComponentBase
    {
        #region Fields

        /// <summary>
        /// Kept so that DisplayUpgradeSticker can read the tile's current rotation. It is refreshed
        /// on every Initialize call, including repeated ones that return early.
        /// </summary>
        private TileComponent _tileComponent;
        private IList<UIWidget> _rotationWidgets;
        private byte _activeRotation;

        #endregion

        #region Properties

        public UIMultipleRotationTileViewSettingsComponent Settings { get; set; }

        #endregion

        #region Implementation of UITileViewComponentBase

        public override void Initialize(TileComponent tileComponent)
        {
            _tileComponent = tileComponent;
            if (_rotationWidgets != null)
            {
                return;
            }

            var upgradeStickers = Settings.UpgradeStickers;
            _rotationWidgets = new List<UIWidget>(4);

            // Makes one widget per rotation, 0 to 3. Settings past the fourth entry are ignored,
            // and a shorter settings list gives fewer widgets.
            for (int index = 0; index <= 3; ++index)
            {
                if (index >= upgradeStickers.Count)
                {
                    break;
                }

                var upgradeSticker = upgradeStickers[index];
                // A null setting is skipped and makes no widget.
                if (upgradeSticker == null)
                {
                    continue;
                }

                if (upgradeSticker.Anchor == null)
                {
                    var statusIcons = UIAnchorsController.GetOrAttach(tileComponent);
                    // The filled-in anchor is stored in the settings entry, so later calls and
                    // ShowStickers reuse it.
                    upgradeSticker.Anchor = statusIcons.BottomAnchor;
                }

                var widget = Instantiate(upgradeSticker.Template);
                widget.transform.parent = UIBuildingsUpgradeStickersManagerComponent.Instance.transform;
                widget.transform.localScale = Vector3.one;
                widget.SetAnchor(upgradeSticker.Anchor);
                widget.ResetAndUpdateAnchors();
                // Each widget starts hidden until DisplayUpgradeSticker picks one.
                widget.gameObject.SetActive(false);
                _rotationWidgets.Add(widget);
            }
        }

        protected override void DisplayUpgradeSticker(bool visible)
        {
            // Reads the rotation at call time, so setting visibility after a rotation shows the
            // sticker for the new rotation.
            ShowStickers(_tileComponent.Rotation, visible);
        }

        #endregion

        #region MonoBehaviour

        private void Update()
        {
            if (!OrthographicSizeChanged)
            {
                return;
            }

            // The scale is computed once per zoom change and shared by every widget.
            var scale = Vector3.one * ScaleFactor;
            for (int index = 0; index < _rotationWidgets.Count; ++index)
            {
                var rotationWidget = _rotationWidgets[index];
                if (rotationWidget != null)
                {
                    rotationWidget.transform.localScale = scale;
                }
            }
        }

        private void OnDestroy()
        {
            if (_rotationWidgets == null)
            {
                return;
            }

            // Where skips entries that Unity reports as null, which includes widgets already
            // destroyed.
            var widgets = _rotationWidgets.Where(w => w != null);
            foreach (var widget in widgets)
            {
                widget.gameObject.Destroy();
            }
            _rotationWidgets.Clear();
            _rotationWidgets = null;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Shows at most one widget: the one whose index equals targetRotation, and only when
        /// visible is true; every other widget is hidden. For example, rotation 2 with visible true
        /// activates widget 2 and hides 0, 1 and 3. Visible false, or a rotation of 4 or more,
        /// hides them all.
        /// </summary>
        private void ShowStickers(byte targetRotation, bool visible)
        {
            for (int index = 0; index <= 3 ; ++index)
            {
                if (index >= _rotationWidgets.Count)
                {
                    break;
                }

                var widget = _rotationWidgets[index];
                if (widget != null)
                {
                    widget.gameObject.SetActive(index == targetRotation && visible);
                    // Every widget is re-anchored, hidden or not, using the anchor of the settings
                    // entry with the same index.
                    widget.SetAnchor(Settings.UpgradeStickers[index].Anchor);
                    widget.ResetAndUpdateAnchors();
                }
            }
        }

        #endregion
    }
}

/*
 * Holds the inspector array of per-rotation sticker settings, indexed 0 to 3 by tile rotation. It
 * attaches a UIMultipleRotationTileViewComponent to the same GameObject and hands itself over as
 * that view's Settings. The base GetView calls CreateView once and caches the result.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI.Impl
{
    public sealed class UIMultipleRotationTileViewSettingsComponent : UITileViewSettingsComponentBase
    {
        #region Inspector

        [SerializeField]
        private UIUpgradeStickerSetting[] _upgradeStickers;

        #endregion

        #region Properties

        public IList<UIUpgradeStickerSetting> UpgradeStickers
        {
            // Returns the serialized array itself, so anchors written by the view through this
            // list are stored in the array.
            get { return _upgradeStickers; }
        }

        #endregion

        #region Overrides of UITileViewSettingsComponentBase

        protected override UITileViewComponentBase CreateView()
        {
            var view = gameObject.AddComponent<UIMultipleRotationTileViewComponent>();
            view.Settings = this;
            return view;
        }

        #endregion
    }
}

/*
 * Holds the inspector data for a single upgrade sticker and attaches a UIGenericTileViewComponent
 * to the same GameObject. CreateView runs through the base GetView, which caches the result. The
 * view receives this component as its Settings, so an anchor it fills in is stored in this
 * object's sticker setting.
 */
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI.Impl
{
    public sealed class UIGenericTileViewSettingsComponent : UITileViewSettingsComponentBase
    {
        #region Inspector

        [SerializeField]
        private UIUpgradeStickerSetting _upgradeSticker;

        #endregion

        #region Properties

        public UIUpgradeStickerSetting UpgradeSticker
        {
            get { return _upgradeSticker; }
        }

        #endregion
        #region Overrides of UITileViewSettingsComponentBase

        protected override UITileViewComponentBase CreateView()
        {
            var view = gameObject.AddComponent<UIGenericTileViewComponent>();
            view.Settings = this;
            return view;
        }

        #endregion
    }
}

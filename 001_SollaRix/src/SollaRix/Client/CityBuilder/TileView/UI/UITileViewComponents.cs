/*
 * Base classes for the tile sticker views and for the settings components that create them. A view
 * subclass implements Initialize and DisplayUpgradeSticker. Its Update uses
 * OrthographicSizeChanged and ScaleFactor to keep stickers sized to the city builder camera's
 * zoom. The settings base builds its view lazily through CreateView and caches it.
 */
using SollaRix.Client.Camera;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.UI
{
    /// <summary>
    /// Базовый класс отображения иконок на тайле.
    /// </summary>
    public abstract class UITileViewComponentBase : MonoBehaviour
    {
        #region Fields
        
        private bool _upgradeStickerVisible;
        private float _lastOrthographicSize;

        #endregion

        #region Properties

        public bool UpgradeStickerVisible
        {
            get { return _upgradeStickerVisible; }
            set
            {
                // Stores and then forwards every assignment, even one equal to the current value,
                // so the subclass re-applies visibility and anchors each time.
                _upgradeStickerVisible = value;
                DisplayUpgradeSticker(value);
            }
        }

        protected bool OrthographicSizeChanged
        {
            // Reading this has a side effect: it stores the current size, so a second read in the
            // same frame returns false. Read it at most once per Update. The stored size starts at
            // zero, so the first read is true unless the camera size is near zero.
            get
            {
                var cameraController = CameraController.Instance.CityBuilder;
                var orthographicSize = cameraController.SuperCamera.OrthographicSize;
                var changed = !Mathf.Approximately(_lastOrthographicSize, orthographicSize);
                _lastOrthographicSize = orthographicSize;
                return changed;
            }
        }

        protected float ScaleFactor
        {
            get
            {
                var cameraController = CameraController.Instance.CityBuilder;
                var orthographicSize = cameraController.SuperCamera.OrthographicSize;
                var minHeight = CameraController.Instance.SuperCamera.MinHeight;
                var maxHeight = CameraController.Instance.SuperCamera.MaxHeight;
                // Lerp clamps the zoom fraction to the range 0 to 1, so the scale runs from 1 at
                // MinHeight down to MinHeight/MaxHeight at MaxHeight. For example, min 10, max 40
                // and size 25 give a fraction of 0.5 and a scale of 1 + (0.25 - 1) * 0.5 = 0.625.
                return Mathf.Lerp(1f, minHeight/maxHeight, (orthographicSize - minHeight) / (maxHeight - minHeight));
            }
        }

        #endregion

        #region IUITileView

        public abstract void Initialize(TileComponent tileComponent);

        protected abstract void DisplayUpgradeSticker(bool visible);

        #endregion
    }

    public abstract class UITileViewSettingsComponentBase : MonoBehaviour
    {
        #region Fields

        private UITileViewComponentBase _view;

        #endregion

        #region UITileView

        public UITileViewComponentBase GetView()
        {
            // Unity's null check also treats a destroyed view as null, so after its view is
            // destroyed the next call creates a new one.
            if (_view == null)
            {
                _view = CreateView();
            }
            return _view;
        }

        protected abstract UITileViewComponentBase CreateView();

        #endregion
    }
}

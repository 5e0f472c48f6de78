using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView
{
    /// <summary>
    /// Plain view of a map piece: the prefab is instantiated as a child (the content) and turned
    /// with the tile. A road tile looks the same in every state; only State and StateChanged
    /// follow the Display calls.
    /// </summary>
    public class TileViewComponent : MonoBehaviour, ITileViewComponent
    {
        private TileViewComponentState _state = TileViewComponentState.Built;

        public event Action<TileViewComponentState> StateChanged;

        public TileViewComponentState State
        {
            get { return _state; }
        }

        public GameObject ContentGameObject { get; private set; }

        protected TileComponent TileComponent { get; private set; }

        /// <summary>
        /// The content keeps the prefab's local layout and is switched on, since prefabs may be
        /// stored inactive.
        /// </summary>
        public virtual void Initialize(TileComponent tileComponent, UnityEngine.Object normalViewPrefab)
        {
            TileComponent = tileComponent;
            if (normalViewPrefab == null)
            {
                return;
            }
            ContentGameObject = (GameObject)Instantiate(normalViewPrefab);
            var contentTransform = ContentGameObject.transform;
            contentTransform.parent = transform;
            contentTransform.localPosition = Vector3.zero;
            contentTransform.localRotation = Quaternion.identity;
            ContentGameObject.SetActive(true);
        }

        /// <summary>
        /// Same placement as the colliders: the layout offset keeps a multi-cell footprint over the
        /// same cells after turning.
        /// </summary>
        public void DisplayRotation(byte rotation)
        {
            if (ContentGameObject == null)
            {
                return;
            }
            var contentTransform = ContentGameObject.transform;
            contentTransform.localRotation = GameMath.RealRotation(rotation);
            var layout = TileComponent != null ? TileComponent.Layout : null;
            contentTransform.localPosition = layout != null ? GameMath.RealPosition(layout.GetOffset(rotation)) : Vector3.zero;
        }

        public virtual void DisplayBuild()
        {
            SetState(TileViewComponentState.Built);
        }

        public virtual void DisplayConstruction()
        {
            SetState(TileViewComponentState.Construction);
        }

        public virtual void DisplayUpgrade()
        {
            SetState(TileViewComponentState.Upgrading);
        }

        public virtual void DisplayRuined()
        {
            SetState(TileViewComponentState.Ruined);
        }

        /// <summary>
        /// Raises StateChanged only on an actual change.
        /// </summary>
        protected void SetState(TileViewComponentState state)
        {
            if (_state == state)
            {
                return;
            }
            _state = state;
            StateChanged.SafeInvoke(state);
        }
    }
}

/*
 * Places and switches a pair of mine buttons over a resource building on the map. AnchorTo pins
 * both the available and unavailable button sprites to a child transform on the building's tile,
 * at ground height and half a tile from its first bound point, then records the producer and its
 * tile. IsAvailable switches which of the two buttons is shown. A click on either button is
 * re-raised as Click carrying this item, so listeners read Producer or IsAvailable to decide what
 * to do.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Mines
{
    /// <summary>
    /// Controls UI items in resource mines screen.
    /// </summary>
    public sealed class MinesSceneUIItemController : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Reference to available state <see cref="UIButtonController"/> component.
        /// </summary>
        public UIButtonController AvailableButtonController;

        /// <summary>
        /// Reference to unavailable state <see cref="UIButtonController"/> component.
        /// </summary>
        public UIButtonController UnavailableButtonController;

        #endregion

        #region Events
        /// <summary>
        /// Invoked when button is pressed.
        /// </summary>
        public event Action<MinesSceneUIItemController> Click;
        #endregion

        #region Properties
        /// <summary>
        /// Backing flag for IsAvailable. Only the setter also toggles the buttons, so state changes
        /// should go through IsAvailable.
        /// </summary>
        private bool _isAvailable;

        /// <summary>
        /// True when showing Aailable State.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return this._isAvailable;
            }

            // After any assignment exactly one of the two buttons is active. True shows the
            // available button and false shows the unavailable one.
            set
            {
                this._isAvailable = value;
                this.AvailableButtonController.gameObject.SetActive(value);
                this.UnavailableButtonController.gameObject.SetActive(!value);
            }
        }

        /// <summary>
        /// Anchored <see cref="TileComponent"/> or null.
        /// </summary>
        public TileComponent TileComponent { get; private set; }

        /// <summary>
        /// Anchored <see cref="ResourceProductionBuildingComponent"/> or null.
        /// </summary>
        public ResourceProductionBuildingComponent Producer { get; private set; }

        #endregion
        #region Members

        /// <summary>
        /// Anchor to <see cref="TileComponent"/>.
        /// </summary>
        /// <param name="producer">Producer.</param>
        public void AnchorTo(ResourceProductionBuildingComponent producer)
        {
            // The producer must be non-null and have a tile component, because both are
            // dereferenced without checks.
            var tileComponent = producer.TileComponent;

            // bounds[0] serves as the reference point. Adding half the tile size vector shifts it
            // half a tile along each axis, and y is then set to 0 so the anchor sits on the ground
            // plane.
            var bounds = tileComponent.GetBounds();
            var position = GameMath.RealPosition(bounds[0]) + SingletonResourcesAsset<GameConst>.Instance.SizeTileVector / 2;
            position.y = 0;

            Transform anchorTransform = null;
            // Reuses an existing child named AnchorGameObject, so calling AnchorTo again on the
            // same tile does not add a second anchor.
            for (int i = 0, count = tileComponent.transform.childCount; i < count; i++)
            {
                var child = tileComponent.transform.GetChild(i);
                if (child.name == "AnchorGameObject")
                {
                    anchorTransform = child;
                    break;
                }
            }

            if (anchorTransform == null)
            {
                anchorTransform = new GameObject("AnchorGameObject").transform;
            }

            // Parent, position, rotation and scale are reset on every call, so a reused anchor
            // moves to the newly computed position.
            anchorTransform.parent = tileComponent.transform;
            anchorTransform.position = position;
            anchorTransform.rotation = Quaternion.identity;
            anchorTransform.localScale = Vector3.one;
            // Both sprites follow the same anchor, so switching IsAvailable does not move the
            // button on screen.
            this.AvailableButtonController.Sprite.SetAnchor(anchorTransform);
            this.UnavailableButtonController.Sprite.SetAnchor(anchorTransform);

            // Producer and TileComponent are recorded only after the anchoring steps complete.
            this.Producer = producer;
            this.TileComponent = tileComponent;
        }
        #endregion

        #region Unity

        /// <summary>
        /// Both buttons feed the same OnClick, so listeners get one Click event whichever state is
        /// shown.
        /// </summary>
        private void Awake()
        {
            if (this.AvailableButtonController != null)
            {
                this.AvailableButtonController.Click += this.OnClick;
            }
            else
            {
                Debug.LogError("AvailableButtonController reference missing", this);
            }

            if (this.UnavailableButtonController != null)
            {
                this.UnavailableButtonController.Click += this.OnClick;
            }
            else
            {
                Debug.LogError("UnavailableButtonController reference missing", this);
            }
        }

        /// <summary>
        /// Mirrors Awake, removing the handlers from whichever buttons are present.
        /// </summary>
        private void OnDestroy()
        {
            if (this.AvailableButtonController != null)
            {
                this.AvailableButtonController.Click -= this.OnClick;
            }
            else
            {
                Debug.LogError("AvailableButtonController reference missing", this);
            }

            if (this.UnavailableButtonController != null)
            {
                this.UnavailableButtonController.Click -= this.OnClick;
            }
            else
            {
                Debug.LogError("UnavailableButtonController reference missing", this);
            }
        }

        private void OnClick(UIButtonController uiButtonController)
        {
            if (this.Click != null)
            {
                this.Click(this);
            }
        }
        #endregion
    }
}

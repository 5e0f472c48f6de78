/*
 * Base for the building status icon controllers. It keeps a pool of icon controls cloned from a
 * hidden template, and a map from tile id to the control currently shown for that tile. Subclasses
 * call Pull to show or reuse a tile's icon, and Push or PushAll to return icons to the pool.
 */
using System.Collections.Generic;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions.EqualityComparers;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Buildings.StatusIcons
{
    public abstract class UIBuildingStatusIconsControllerBase : MonoBehaviour
    {
        [SerializeField] protected UIBuildingStatusIconControl Template;
        protected Pool<UIBuildingStatusIconControl> Pool;

        /// <summary>
        /// Keyed by the tile's Id cast to int, so each tile holds at most one active control.
        /// </summary>
        protected readonly Dictionary<int, UIBuildingStatusIconControl> Icons
            = new Dictionary<int, UIBuildingStatusIconControl>(Int32EqualityComparer.Instance);

        protected virtual void Awake()
        {
            if ( Template == null )
            {
                Debug.LogError("Template reference missing!", this);

                return;
            }

            // The template stays hidden and serves only as the prototype for pooled copies.
            Template.gameObject.SetActive(false);

            Pool = new Pool<UIBuildingStatusIconControl>(Template);
        }

        protected virtual void OnDestroy()
        {
            Pool.Clear();
            Icons.Clear();
        }

        protected void PushAll()
        {
            // Push(control) leaves Icons unchanged, so the loop can push while iterating; the
            // dictionary is cleared afterwards in one step.
            foreach ( var pair in Icons )
            {
                var control = pair.Value;

                if (control == null) continue;

                Push(control);
            }

            Icons.Clear();
        }

        protected UIBuildingStatusIconControl Pull(TileComponent tileComponent)
        {
            UIBuildingStatusIconControl control;

            // A tile that already has a control keeps it, so repeated pulls for one tile take at
            // most one control from the pool.
            if ( !Icons.TryGetValue((int) tileComponent.Id, out control) )
            {
                control = Pool.Pull();
                Icons[(int) tileComponent.Id] = control;
            }

            control.gameObject.SetActive(true);
            // Icons are placed under the template's parent, with scale reset to one after
            // reparenting.
            control.transform.parent = Template.transform.parent;
            control.transform.localScale = Vector3.one;

            // Anchors the icon above the tile, creating the tile's anchor objects on first use.
            control.AnchorTo(GetTopAnchorTransform(tileComponent));

            return control;
        }

        protected void Push(TileComponent tileComponent)
        {
            UIBuildingStatusIconControl control;

            if ( Icons.TryGetValue((int) tileComponent.Id, out control) )
            {
                Push(control);

                // A tile without an icon is left unchanged.
                Icons.Remove((int) tileComponent.Id);
            }
        }

        protected void Push(UIBuildingStatusIconControl control)
        {
            control.gameObject.SetActive(false);
            // Clearing the anchor before pooling stops the control from following its old tile.
            control.AnchorTo(null);

            control.gameObject.SetActive(false);

            Pool.Push(control);
        }

        protected static Transform GetTopAnchorTransform(TileComponent tileComponent)
        {
            var control = UIAnchorsController.GetOrAttach(tileComponent);

            return control.TopAnchor;
        }
    }
}

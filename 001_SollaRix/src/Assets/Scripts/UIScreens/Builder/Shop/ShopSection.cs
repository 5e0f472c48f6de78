/*
 * Holds one scrollable group of shop items. Initialize resolves the scroll view and then hands the
 * shop controller and this section to each item. CenterOnItem scrolls to an item by its GameObject
 * name, Close raises onClose with this section, and every enable raises onRequireUpdate.
 * Initialize must run before CenterOnItem, which uses scrollView without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Shop
{
    public class ShopSection : MonoBehaviour
    {
        [SerializeField]
        private List<ShopItemController> items;
	    [SerializeField] private UIScrollView scrollView;

        public Action<ShopSection> onClose;

        public Action onRequireUpdate;

        public bool IsActive { get { return gameObject.activeInHierarchy; } }

        protected void Add(int index, ShopItemController controller)
        {
            items.Insert(index, controller);
        }

        public void Initialize(ShopController shopController)
        {
            // A reference left empty in the inspector falls back to a UIScrollView on the same
            // GameObject; if that is missing too, the error is logged but the items are still
            // initialized.
            if (scrollView == null)
            {
                scrollView = GetComponent<UIScrollView>();
                if (scrollView == null)
                {
                    Debug.LogError("ScrollView reference missing", this);
                }
            }
            InitializeItems(shopController);
        }

        protected virtual void InitializeItems(ShopController shopController)
        {
            foreach (var item in items)
                item.Initialize(shopController, this);
        }

        public void Close()
        {
            onClose.SafeInvoke(this);
        }

	    public void CenterOnItem(string name)
	    {
		    // Takes the first item whose GameObject name matches; with no match nothing scrolls.
		    var item = items.FirstOrDefault(i => i.name == name);
		    if (item != null)
		    {
			    scrollView.CenterOn(item.transform);
		    }
	    }

	    private void CenterOn(Transform target)
	    {
		    if (scrollView == null)
		    {
			    Debug.LogError("Null refference error ScrollView");
				return;
		    }
		    if (scrollView.panel == null)
		    {
				Debug.LogError("Null refference error ScrollView.panel == null");
				return;
		    }
		    var panelCenter = scrollView.panel.worldCorners;
		    var pivotWorldPos = (panelCenter[2] + panelCenter[0]) * 0.5f;
		    var pivotOffset = target.transform.position;

		    var t = scrollView.panel.cachedTransform;
		    var localOffset = t.InverseTransformPoint(pivotOffset);
		    var localCenter = t.InverseTransformPoint(pivotWorldPos);
		    // Both points are taken into panel space, so their difference is the offset that
		    // brings the target to the centre; e.g. centre (0,0) and target (120,-40) give
		    // (-120,40), which becomes (-120,0) if the view cannot move vertically.
		    var pos = localCenter - localOffset;

		    if (!scrollView.canMoveHorizontally)
                pos.x = 0f;
	        if (!scrollView.canMoveVertically)
                pos.y = 0f;

		    pos.z = 0f;

		    scrollView.MoveRelative(pos);
		    // After the move the view is pulled back inside its bounds, so an item near an edge
		    // may stay off-centre.
		    scrollView.RestrictWithinBounds(true);
	    }

        private void OnEnable()
        {
            onRequireUpdate.SafeInvoke();
        }
    }
}

/*
 * Scrolls an NGUI scroll view so that a target transform sits at the center of its panel.
 */
using UnityEngine;


namespace SollaRix.Client.Extensions
{
    public static class UIScrollViewExtensioons
    {
        public static void CenterOn(this UIScrollView scrollView, Transform target)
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

            Vector3[] corners = scrollView.panel.worldCorners;
            // worldCorners lists the bottom-left corner first and the top-right third, so their
            // midpoint is the panel center.
            Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
            Vector3 pos = target.transform.position;

            Transform trans = scrollView.panel.cachedTransform;
            Vector3 local = trans.InverseTransformPoint(pos);
            Vector3 center = trans.InverseTransformPoint(panelCenter);
            // Both points are in the panel's local space, so the offset is how far the content
            // must move to bring the target onto the center.
            Vector3 offset = center - local;

            // Axes the view cannot scroll on, and depth, are left unmoved.
            if (!scrollView.canMoveHorizontally) offset.x = 0f;
            if (!scrollView.canMoveVertically) offset.y = 0f;
            offset.z = 0f;

            scrollView.MoveRelative(offset);
            // Pulls the view straight back inside its content bounds, so a target near an edge can
            // end up off center.
            scrollView.RestrictWithinBounds(true);
        }
    }
}

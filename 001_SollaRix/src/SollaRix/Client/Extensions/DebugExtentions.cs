/*
 * Builds Unity rich-text color, size and style tags around log messages and offers two raycast
 * helpers. Each color channel is scaled to 0–255, truncated and written as two lowercase hex
 * digits in RGBA order, so Color(1, 0.5, 0, 1) becomes "#ff7f00ff".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace SollaRix.Client.Extensions
{
    public static class DebugExtentions
    {
        /// <summary>
        /// Works on any object, whose string form lands inside the color tag; the optional context
        /// lets the Unity console highlight that object when the entry is selected.
        /// </summary>
        public static void LogColored(this object debugMessage, Color color, Object context = null)
        {
            string R = string.Format("{0:x2}", (int)(255f * color.r));
            string G = string.Format("{0:x2}", (int)(255f * color.g));
            string B = string.Format("{0:x2}", (int)(255f * color.b));
            string A = string.Format("{0:x2}", (int)(255f * color.a));
            string hex = "#" + R + G + B + A;
            Debug.Log("<color=" + hex + ">" + debugMessage + "</color>", context);

        }

        /// <summary>
        /// Returns the tagged string instead of logging it, so messages with several colors can be
        /// composed.
        /// </summary>
        public static string FormatColored(this string s, Color color)
        {
            string R = string.Format("{0:x2}", (int)(255f * color.r));
            string G = string.Format("{0:x2}", (int)(255f * color.g));
            string B = string.Format("{0:x2}", (int)(255f * color.b));
            string A = string.Format("{0:x2}", (int)(255f * color.a));
            return
                string.Format("<color={0}>{1}</color>",
                               string.Format("#{0}{1}{2}{3}", R, G, B, A),
                               s);
        }

        #region LogFormatted

        //! Allowed font styles
        public enum FontStyle
        {
            Bold,
            Italic
        }

        /// <summary>
        /// Duplicate styles just set the same flag again; bold wraps the sized, colored text first
        /// and italic wraps that, giving
        /// &lt;i&gt;&lt;b&gt;&lt;size=..&gt;&lt;color=..&gt;..&lt;/color&gt;&lt;/size&gt;&lt;/b&gt;&lt;/i&gt;.
        /// </summary>
        public static void LogFormatted(object debugMessage, Color color, int fontSize, params FontStyle[] fontStyles)
        {
            bool isBold = false;
            bool isItalic = false;

            foreach (var fontStyle in fontStyles)
            {
                switch (fontStyle)
                {
                    case FontStyle.Bold: { isBold = true; break; }
                    case FontStyle.Italic: { isItalic = true; break; }
                }
            }

            string R = string.Format("{0:x2}", (int)(255f * color.r));
            string G = string.Format("{0:x2}", (int)(255f * color.g));
            string B = string.Format("{0:x2}", (int)(255f * color.b));
            string A = string.Format("{0:x2}", (int)(255f * color.a));
            string hex = "#" + R + G + B + A;

            string message = "<size=" + fontSize + "><color=" + hex + ">" + debugMessage + "</color></size>";
            if (isBold)
            {
                message = "<b>" + message + "</b>";
            }

            if (isItalic)
            {
                message = "<i>" + message + "</i>";
            }

            Debug.Log(message);
        }

        #endregion

        /// <summary>
        /// Returns the first hit, in the order given, whose transform has a T component, or a
        /// default RaycastHit with no collider when none has.
        /// </summary>
        public static RaycastHit GetRaycastHit<T>(this IEnumerable<RaycastHit> raycastHits) where T : Component
        {
            foreach (RaycastHit raycastHit in raycastHits.Where(hit => hit.transform.GetComponent<T>() != null))
            {
                return raycastHit;
            }

            return new RaycastHit();
        }

        /// <summary>
        /// The ray starts heightPositionOffset units above the transform along world up and runs
        /// along its forward direction for distance units; all hits are returned.
        /// </summary>
        public static IEnumerable<RaycastHit> CalculateRaycastHits(this Transform transform, float heightPositionOffset, float distance)
        {
            var raycastResult = Physics.RaycastAll(transform.position + Vector3.up * heightPositionOffset,
                                                   transform.forward,
                                                   distance);
            return raycastResult;
        }
    }
}

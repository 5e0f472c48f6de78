/*
 * Unity object helpers that remove all children of a transform, destroy an object in a way that
 * works both in the editor and in builds, mark objects to survive scene loads while returning them
 * for chaining, and switch a set of behaviours on or off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.Extensions
{
    public static class TransformExtensions
    {
        public static void DestroyChildren(this Transform parentTransform)
        {
            if (parentTransform.childCount <= 0)
            {
                return;
            }

            // Walks from the last child down. Each child is detached first, so childCount drops at
            // once even though Object.Destroy in a build only takes effect at the end of the
            // frame.
            for (int i = parentTransform.childCount - 1; i >= 0; i--)
            {
                // Ends the loop once no children are left.
                if (parentTransform.childCount > 0)
                {
                    Transform childTransform = parentTransform.GetChild(i);
                    childTransform.parent = null;
                    childTransform.gameObject.Destroy();
                }
                else
                {
                    break;
                }
            }
        }

        public static void Destroy(this UnityEngine.Object obj)
        {
            // Unity's == also treats an already destroyed object as null, so such an object is
            // skipped as well.
            if (obj == null)
            {
                return;
            }

            // Application.isEditor is also true in editor play mode, so the object is removed
            // immediately there too.
            if (Application.isEditor)
            {
                UnityEngine.Object.DestroyImmediate(obj);
            }
            else
            {
                UnityEngine.Object.Destroy(obj);
            }
        }

        public static UnityEngine.Object DontDestroyOnLoad(this UnityEngine.Object obj)
        {
            UnityEngine.Object.DontDestroyOnLoad(obj);
            return obj;
        }

        /// <summary>
        /// The generic overload keeps the caller's static type, so a GameObject comes back as a
        /// GameObject.
        /// </summary>
        public static T DontDestroyOnLoad<T>(this T obj) where T : UnityEngine.Object
        {
            UnityEngine.Object.DontDestroyOnLoad(obj);
            return obj;
        }

        public static void SetEnabled(this IEnumerable<Behaviour> behaviours, bool enabled)
        {
            // A null collection or null entries are skipped instead of throwing.
            if (behaviours != null)
            {
                foreach (var behaviour in behaviours)
                {
                    if (behaviour != null)
                    {
                        behaviour.enabled = enabled;
                    }
                }
            }
        }
    }
}

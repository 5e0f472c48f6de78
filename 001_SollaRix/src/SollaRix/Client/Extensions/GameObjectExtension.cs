/*
 * Extension helpers for Unity scene objects. They fetch components as any type T, set a layer on a
 * whole hierarchy, and parent a child with its local transform reset. They also save, zero or
 * restore the emission rates of particle system arrays.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace SollaRix.Client.Extensions
{
    public static class GameObjectExtension
    {
        /// <summary>
        /// This function iterates through all children and returns collection of T's.
        /// </summary>
        public static IEnumerable<T> GetObjectComponentsInChildren<T>(this GameObject go, bool includeIncative = false)
        {
            // Uses the Type-based overload and Cast so T need not derive from Component and can be
            // an interface; Unity includes the object's own components in the search, and inactive
            // children only when includeIncative is true.
            return go.GetComponentsInChildren(typeof(T), includeIncative).Cast<T>();
        }

        /// <summary>
        /// This function returns collection of T's attached to the game object.
        /// </summary>
        public static IEnumerable<T> GetObjectComponents<T>(this GameObject go)
        {
            return go.GetComponents(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// Setting layer for entire game object
        /// </summary>
        public static void SetLayer(this GameObject gameObject, int layer)
        {
            // A null object stops here; otherwise the layer is set on the object and then
            // recursively on every descendant, depth first, through the Transform overload.
            if (gameObject == null)
                return;

            gameObject.layer = layer;

            var transform = gameObject.transform;
            for (int i = 0, icount = transform.childCount; i < icount; i++)
            {
                SetLayer(transform.GetChild(i), layer);
            }
        }

        public static void SetLayer(this Transform transform, int layer)
        {
            // Same recursion starting from a Transform, so callers holding either type reach the
            // whole subtree.
            if (transform == null || transform.gameObject == null)
                return;

            transform.gameObject.layer = layer;
            for (int i = 0, icount = transform.childCount; i < icount; i++)
            {
                SetLayer(transform.GetChild(i), layer);
            }
        }

        #region AttachingChild
        public static void AttachToParent(this GameObject child, GameObject parent)
        {
            AttachChildToParent(parent.transform, child.transform);
        }

        public static void AttachToParent(this GameObject child, Transform parent)
        {
            AttachChildToParent(parent, child.transform);
        }

        public static void AttachToParent(this Transform child, GameObject parent)
        {
            AttachChildToParent(parent.transform, child);
        }

        public static void AttachToParent(this Transform child, Transform parent)
        {
            AttachChildToParent(parent, child);
        }

        public static void AttachChild(this Transform parent, GameObject child)
        {
            AttachChildToParent(parent, child.transform);
        }

        public static void AttachChild(this GameObject parent, GameObject child)
        {
            AttachChildToParent(parent.transform, child.transform);
        }

        public static void AttachChild(this Transform parent, Transform child)
        {
            AttachChildToParent(parent, child);
        }

        public static void AttachChild(this GameObject parent, Transform child)
        {
            AttachChildToParent(parent.transform, child);
        }

        /// <summary>
        /// Every AttachToParent and AttachChild overload ends here; the parent is assigned first,
        /// then local position, rotation and scale are reset, so the child sits at the parent's
        /// origin with its orientation and scale whatever its world placement was before.
        /// </summary>
        private static void AttachChildToParent(Transform parent, Transform child)
        {
            child.parent = parent;
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
            child.localScale = Vector3.one;
        }
        #endregion

        #region ParticleSystems
        /// <summary>
        /// The returned array is indexed like the input, so it can be passed back to
        /// SetParticleSystemsEmissionRates later to restore the rates.
        /// </summary>
        public static float[] GetParticleSystemsEmissionRates(this ParticleSystem[] particleSystems)
        {
            var emissionRates = new float[particleSystems.Length];
            for (int i = 0; i < particleSystems.Length; i++)
            {
                emissionRates[i] = particleSystems[i].emissionRate;
            }

            return emissionRates;
        }

        public static void SetParticleSystemsEmissionRates(this ParticleSystem[] particleSystems, float[] emissionRates = null)
        {
            // With no array every system's rate becomes 0, which stops new emission; with an
            // array, each system gets the value at its own index, so the array must be at least as
            // long as the systems array.
            if (emissionRates == null)
            {
                for (int i = 0; i < particleSystems.Length; i++)
                {
                    particleSystems[i].emissionRate = 0;
                }
            }
            else
            {
                for (int i = 0; i < particleSystems.Length; i++)
                {
                    particleSystems[i].emissionRate = emissionRates[i];
                }
            }
        }

        /// <summary>
        /// Returns the largest start lifetime, or 0 for an empty array; lifetimes 1.5, 3 and 2 give
        /// 3.
        /// </summary>
        public static float GetMaximalLifetime(this ParticleSystem[] particleSystems)
        {
            var maxTime = 0f;
            foreach (ParticleSystem particleSystem in particleSystems)
            {
                if (particleSystem.startLifetime > maxTime)
                    maxTime = particleSystem.startLifetime;
            }
            return maxTime;
        }
        #endregion
    }
}

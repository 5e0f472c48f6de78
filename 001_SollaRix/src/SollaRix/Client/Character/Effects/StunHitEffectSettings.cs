using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    /// <summary>
    /// One-off flash at the moment of a stunning hit: each Enable places a new instance at Parent
    /// that removes itself after Lifetime seconds.
    /// </summary>
    [Serializable]
    public sealed class StunHitEffectSettings
    {
        public Transform Parent;

        public GameObject Prefab;

        public float Lifetime = 1f;

        public void Initialize(UnitController controller)
        {
            if (Prefab == null)
            {
                Debug.LogError("StunHitEffectSettings: Prefab reference missing");
            }
            if (Parent == null)
            {
                Parent = controller.transform;
            }
        }

        public void Enable(UnitController controller)
        {
            if (Prefab == null)
            {
                return;
            }

            var hit = (GameObject)UnityEngine.Object.Instantiate(Prefab, Parent.position, Parent.rotation);
            UnityEngine.Object.Destroy(hit, Lifetime);
        }
    }
}

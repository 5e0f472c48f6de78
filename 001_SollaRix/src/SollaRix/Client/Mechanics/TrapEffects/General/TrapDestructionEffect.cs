using System;
using SollaRix.Client.Mechanics.TrapControllers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
    /// <summary>
    /// Debris shown where a trap was broken. The prefab is placed at the trap when Enable is called
    /// and removed after Lifetime seconds.
    /// </summary>
    [Serializable]
    public sealed class TrapDestructionEffect
    {
        public GameObject Prefab;

        public float Lifetime = 3f;

        private TrapControllerBase _trap;

        public void Inintialize(TrapControllerBase trap)
        {
            _trap = trap;

            if (Prefab == null)
            {
                Debug.LogError("TrapDestructionEffect: Prefab reference missing", trap);
            }
        }

        public void Enable()
        {
            if (_trap == null || Prefab == null)
            {
                return;
            }

            var debris = (GameObject)Object.Instantiate(Prefab, _trap.transform.position, _trap.transform.rotation);
            debris.transform.parent = _trap.transform.parent;
            Object.Destroy(debris, Lifetime);
        }
    }
}

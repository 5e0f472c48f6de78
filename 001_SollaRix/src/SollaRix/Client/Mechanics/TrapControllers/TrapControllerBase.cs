using System;
using SollaRix.Services.Containers.Traps;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// Base of every trap placed on a raid map. The raid map loader gives it its map id, catalog id
    /// and the server's trap settings; the area manager arms it. A destroyer touching the trap
    /// reaches the subclass through the protected collision calls.
    /// </summary>
    public abstract class TrapControllerBase : MonoBehaviour, IDestructableTrap
    {
        /// <summary>
        /// False makes the trap use the values tuned on its prefab instead of TrapSettings.
        /// </summary>
        [SerializeField]
        private bool _useServerSettings = true;

        /// <summary>
        /// The trap's id on the defender's map, reported when it is destroyed.
        /// </summary>
        public int ClientId { get; set; }

        public Int32 CatalogId { get; set; }

        /// <summary>
        /// The design values of this trap type from the traps catalog; null until the map loader
        /// finds a catalog entry.
        /// </summary>
        public ITrapDataContainer TrapSettings { get; set; }

        public bool UseServerSettings
        {
            get { return _useServerSettings; }
        }

        /// <summary>
        /// Sets the trap up for a new raid: counters, flags and positions go back to their start.
        /// </summary>
        public abstract void ArmTrap();

        protected abstract void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source);

        protected abstract void DestroyerCollisionExit(ITrapDestructor destroyer, Collider source);

        void IDestructableTrap.DestroyerCollisionEnter(ITrapDestructor destructor, Collider source)
        {
            DestroyerCollisionEnter(destructor, source);
        }

        void IDestructableTrap.DestroyerCollisionExit(ITrapDestructor destructor, Collider source)
        {
            DestroyerCollisionExit(destructor, source);
        }
    }
}

using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// A trap part that flies or rolls (an arrow, a boulder). It is a trap for what it hits and a
    /// destroyer for the traps it rolls into, but never a unit, so it has no unit side.
    /// </summary>
    public abstract class TrapMissileControllerBase : TrapControllerBase, ITrapDestructor
    {
        /// <summary>
        /// Sends the missile off from the launcher's position along its forward direction.
        /// </summary>
        public abstract void Shoot(Transform launcher);

        public Action UpdateAction { get; set; }

        public Action<Collider> OnCollision { get; set; }

        public Transform Transform
        {
            get { return transform; }
        }

        public IUnitTrapDestructor UnitTrapDestructor
        {
            get { return null; }
        }
    }
}

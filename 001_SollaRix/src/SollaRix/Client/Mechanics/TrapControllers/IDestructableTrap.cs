/*
 * A trap with a settable catalog id that is notified when a trap destructor's collider enters or
 * leaves it.
 */
using UnityEngine;
using System;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    public interface IDestructableTrap
    {
        Int32 CatalogId { get; set; }

        void DestroyerCollisionEnter( ITrapDestructor destructor, Collider source );
        void DestroyerCollisionExit( ITrapDestructor destructor, Collider source );
    }
}

/*
 * A trap destructor that also takes health changes from a trap as int or float, alongside a
 * CanUpdateHelath flag. It also shows ballista and electroshock effects and reports whether it is
 * invisible.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    public interface IUnitTrapDestructor : ITrapDestructor
    {
        bool CanUpdateHelath { get; }

        void UpdateHealth( int healthDelta, IDestructableTrap incident );
        void UpdateHealth( float healthDelta, IDestructableTrap incident );

        void EnableBallistaDamageEffect( Vector3 point );
        void EnableElectroshockEffect( float damage, float fadeIn, float fadeOut );

        bool IsInvisibleNow();
    }
}

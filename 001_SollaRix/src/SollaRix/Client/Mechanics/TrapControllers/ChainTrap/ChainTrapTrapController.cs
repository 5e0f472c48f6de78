/*
 * Catches the first unit that touches the trap after each ArmTrap: it deals Damage through the
 * unit's SpeedRegulator and applies a new ChainTrapEffect built from this trap's chain parameters.
 */
using Assets.Scripts.Client.Mechanics.DefenceRating;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers.ChainTrap
{
    public sealed class ChainTrapTrapController: TrapControllerBase
    {
        public int Damage;
        public int ChainLength;
        public float Deceleration;
        public float RollbackSpeed;
        public float MinSpeed;
        public float TraceSampleInterval = 0.1f;

        private bool _triggered;

        public override void ArmTrap()
        {
            _triggered = false;
        }

        protected override void DestroyerCollisionEnter(ITrapDestructor destroyer, Collider source)
        {
            if (destroyer != null)
            {
                var destroyableTrap = destroyer as UnitController;
                if (destroyableTrap != null)
                {
                    // Only one unit is caught per arming; destroyers that are not units neither
                    // trigger the trap nor use it up.
                    if (_triggered)
                        return;
                    destroyableTrap.SpeedRegulator.UpdateHealth(-Damage, this);
                    var effect = destroyableTrap.Effects.Create<TrapEffects.Specific.ChainTrapEffect>(true);
                    // ChainLength is in tiles and becomes world units: 3 tiles with a tile depth
                    // of 2 give 6.
                    effect.ChainLength = ChainLength * GameConst.Instance.SizeTileVector.z;
                    effect.Deceleration = Deceleration;
                    effect.RollbackSpeed = RollbackSpeed;
                    // A negative MinSpeed is clamped to 0.
                    effect.MinSpeed = (MinSpeed < 0.0f) ? 0.0f : MinSpeed;
                    effect.TraceSampleInterval = TraceSampleInterval;
                    destroyableTrap.Effects.Apply(effect);
                    _triggered = true;
                }
            }

        }

        protected override void DestroyerCollisionExit(ITrapDestructor destroyer, Collider source)
        {
        }
    }
}

/*
 * Stuns a unit through the trap effect hooks. Activate zeroes speed, blocks input for EffectTime
 * and calls KnockDown. Update keeps speed at zero until EffectTime passes. Interrupt lifts the
 * input block, hides the stars and calls GetUp. KnockDown and GetUp are virtual, so
 * BoulderStunEffect can swap the standing pose for a fall.
 */
using SollaRix.Client.Character.Tasking;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapEffects.General
{
    /// <summary>
    /// Knocks the unit out for EffectTime: it stops, ignores input and shows the stun stars. When
    /// it elapses, the unit runs on at its own speed.
    /// </summary>
    public class StunEffect : TrapEffectBase
    {
        public int ControlsChangePriority;

        private float _time;
        private CharacterControlsChange _change;

        protected override void Activate(UnitController unitController)
        {
            _time = 0.0f;

            unitController.CurrSpeed = 0.0f;
            unitController.TargetSpeed = 0.0f;

            // A stun landing while an earlier one still holds input cancels the old block first,
            // so this effect keeps only one controls change registered.
            if (_change != null)
            {
                unitController.ControlsManager.CancelChange(_change);
            }
            _change = unitController.ControlsManager.IgnoreInput(EffectTime, ControlsChangePriority);

            unitController.EffectSettings.Stun.Enable(unitController);
            unitController.EffectSettings.StunHit.Enable(unitController);
            KnockDown(unitController);
        }

        protected override void Update(UnitController unitController)
        {
            // Speed is forced back to zero every frame, not only on Activate, so the stunned unit
            // stays put for the whole stun.
            unitController.CurrSpeed = 0.0f;
            unitController.TargetSpeed = 0.0f;

            _time += Time.deltaTime;
            if (_time < EffectTime)
            {
                return;
            }

            Interrupt(unitController);
            OnElapsed(this);
        }

        protected override void Interrupt(UnitController unitController)
        {
            if (_change != null)
            {
                unitController.ControlsManager.CancelChange(_change);
                _change = null;
            }

            unitController.EffectSettings.Stun.Disable();
            GetUp(unitController);
        }

        /// <summary>
        /// A plain stun leaves the unit standing dizzy on its spot.
        /// </summary>
        protected virtual void KnockDown(UnitController unitController)
        {
            unitController.BeginExclusiveController(unitController.Straight, unitController.Stand);
        }

        protected virtual void GetUp(UnitController unitController)
        {
            // Ends the Stand controller that KnockDown began, then restores the unit's own target
            // speed and acceleration so it runs on.
            unitController.Stand.FinalizationPending = true;
            unitController.TargetSpeed = unitController.Speed;
            unitController.CurrAcceleration = unitController.Acceleration;
        }
    }
}

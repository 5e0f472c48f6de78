/*
 * Holds the champion in an electroshock: Begin halts it, blocks input for the fade-in plus
 * fade-out time and plays the shock animation, Execute counts down that time, and End restores
 * input and running speed.
 */
using System;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion is held by an electroshock trap: it stands shaking, with input ignored, until
    /// the shock effect is over. It lies down in parallel (Fall) and gets up when the shock ends.
    /// </summary>
    public sealed class TrapElectroshockController : TrackingController
    {
        private float _time;
        private Character.Tasking.CharacterControlsChange _change;

        public float Duration;

        public event Action StartedEffect;

        public event Action EndedEffect;

        protected override void Begin()
        {
            _time = 0.0f;
            var unit = Controller;
            unit.CurrSpeed = 0.0f;
            unit.TargetSpeed = 0.0f;
            // Recomputed on every Begin, so any value set from outside is replaced; a fade-in of
            // 0.3 s and a fade-out of 0.7 s give 1.0 s.
            Duration = unit.EffectSettings.Electroshock.EffectFadeInDuration
                       + unit.EffectSettings.Electroshock.EffectFadeOutDuration;
            _change = unit.ControlsManager.IgnoreInput(Duration);
            unit.SetAnimation(Character.AnimatorController.States.ElectroshockIn);

            var handler = StartedEffect;
            if (handler != null)
            {
                handler();
            }
        }

        protected override void Execute(float deltaTime)
        {
            _time += deltaTime;
            if (_time >= Duration)
            {
                FinalizationPending = true;
            }
        }

        protected override void End()
        {
            var unit = Controller;
            // Cancels the input block even when the controller stops before the duration runs out,
            // and clearing the reference keeps it from being cancelled twice.
            if (_change != null)
            {
                unit.ControlsManager.CancelChange(_change);
                _change = null;
            }
            // An active Fall is only flagged, so it finishes on its own next update and hands over
            // to its successor.
            if (unit.Fall.IsActive)
            {
                unit.Fall.FinalizationPending = true;
            }
            unit.TargetSpeed = unit.Speed;
            unit.CurrAcceleration = unit.Acceleration;

            var handler = EndedEffect;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

/*
 * Lowers the champion from the jump height to the ground over half the unit's JumpTime while it
 * keeps moving along its path, then lands it and finishes.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The falling half of a jump. JumpCompleted is raised on touching the ground, before running
    /// resumes.
    /// </summary>
    public sealed class JumpOutController : TrackingController
    {
        private float _time;

        public event Action JumpCompleted;

        protected override void Begin()
        {
            _time = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.JumpOut);
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);

            _time += deltaTime;
            var half = unit.JumpTime * 0.5f;
            // A zero or negative JumpTime gives t = 1 at once, so the champion lands on its first
            // update without dividing by zero.
            var t = half > 0.0f ? Mathf.Clamp01(_time / half) : 1.0f;
            unit.SetHeight(unit.Settings.JumpHeight * Mathf.Cos(t * Mathf.PI * 0.5f));

            if (t < 1.0f)
            {
                return;
            }

            unit.SetHeight(0.0f);
            FinalizationPending = true;

            // Raised while still active; the base Update finishes the controller right after
            // Execute returns.
            var handler = JumpCompleted;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

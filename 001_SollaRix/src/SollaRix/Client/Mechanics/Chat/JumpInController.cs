using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The rising half of a jump: the champion runs on along its path and climbs to the jump
    /// height over half the jump time, then JumpOut brings it down.
    /// </summary>
    public sealed class JumpInController : TrackingController
    {
        private float _time;

        protected override void Begin()
        {
            _time = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.JumpIn);
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);

            _time += deltaTime;
            var half = unit.JumpTime * 0.5f;
            var t = half > 0.0f ? Mathf.Clamp01(_time / half) : 1.0f;
            unit.SetHeight(unit.Settings.JumpHeight * Mathf.Sin(t * Mathf.PI * 0.5f));

            if (t >= 1.0f)
            {
                FinalizationPending = true;
            }
        }
    }
}

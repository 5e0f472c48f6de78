using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// Runs round a corner: the champion keeps moving along the path while its body swings to the
    /// new heading over the unit's TurnTime, then straight running resumes.
    /// </summary>
    public sealed class TurnController : TrackingController
    {
        private Quaternion _from;
        private float _time;

        protected override void Begin()
        {
            _from = Controller.transform.rotation;
            _time = 0.0f;
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime, false);

            _time += deltaTime;
            var turnTime = unit.Settings.TurnTime;
            var t = turnTime > 0.0f ? Mathf.Clamp01(_time / turnTime) : 1.0f;
            unit.transform.rotation = Quaternion.Slerp(_from, unit.HeadingRotation, t);

            if (t >= 1.0f)
            {
                FinalizationPending = true;
            }
        }
    }
}

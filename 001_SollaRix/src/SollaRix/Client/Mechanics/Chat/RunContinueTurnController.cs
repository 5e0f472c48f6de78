using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// After a wall bounce: the champion turns back the way it came and accelerates into a run,
    /// then straight running takes over.
    /// </summary>
    public sealed class RunContinueTurnController : TrackingController
    {
        private Quaternion _from;
        private float _time;

        protected override void Begin()
        {
            var unit = Controller;
            unit.TurnBack();
            _from = unit.transform.rotation;
            _time = 0.0f;
            unit.TargetSpeed = unit.Speed;
            unit.CurrAcceleration = unit.Acceleration;
            unit.SetAnimation(Character.AnimatorController.States.WallBounceAndRun);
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

using System;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion's health ran out: it stops, plays its death for the unit's DeathTime and is
    /// then reported killed. DeathStart and DeathEnd frame the animation.
    /// </summary>
    public sealed class DeathController : TrackingController
    {
        private float _time;
        private bool _reported;

        public event Action DeathStart;

        public event Action DeathEnd;

        protected override void Begin()
        {
            _time = 0.0f;
            _reported = false;
            var unit = Controller;
            unit.CurrSpeed = 0.0f;
            unit.TargetSpeed = 0.0f;
            unit.SetAnimation(Character.AnimatorController.States.Death);

            var handler = DeathStart;
            if (handler != null)
            {
                handler();
            }
        }

        protected override void Execute(float deltaTime)
        {
            _time += deltaTime;
            if (_reported || _time < Controller.Settings.DeathTime)
            {
                return;
            }

            _reported = true;

            var handler = DeathEnd;
            if (handler != null)
            {
                handler();
            }

            // Stays active: a dead champion never runs again.
            Controller.OnKilled();
        }
    }
}

using System;
using SollaRix.Client.Character;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion ran into a dead end: it stops dazed for the unit's WallBounceTime and cannot be
    /// moved or switched meanwhile, then its successor (BounceAndRun, or Stand when it was standing)
    /// takes over.
    /// </summary>
    public sealed class WallBounceController : TrackingController
    {
        private float _time;

        public event Action StartBouncing;

        public event Action EndBouncing;

        /// <summary>
        /// True while the bounce holds the champion.
        /// </summary>
        public bool IsDisabledForMoving()
        {
            return IsActive;
        }

        protected override void Begin()
        {
            _time = 0.0f;
            Controller.SetHeight(0.0f);
            Controller.CurrSpeed = 0.0f;
            Controller.TargetSpeed = 0.0f;
            Controller.SetAnimation(AnimatorController.States.WallBounceAndDizzy);

            var handler = StartBouncing;
            if (handler != null)
            {
                handler();
            }
        }

        protected override void Execute(float deltaTime)
        {
            _time += deltaTime;
            if (_time >= Controller.Settings.WallBounceTime)
            {
                FinalizationPending = true;
            }
        }

        protected override void End()
        {
            var handler = EndBouncing;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion is on a treadmill trap: while the belt runs it carries the champion along
    /// BeltVelocity on top of its own running. When the belt lets go the champion returns to its
    /// path.
    /// </summary>
    public sealed class TrapTreadmillController : TrackingController
    {
        public Vector3 BeltVelocity;

        /// <summary>
        /// Seconds the belt holds the champion.
        /// </summary>
        public float Duration;

        private float _time;

        protected override void Begin()
        {
            _time = 0.0f;
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            unit.transform.position += BeltVelocity * deltaTime;

            _time += deltaTime;
            if (_time >= Duration)
            {
                NextExecutingController = unit.Return;
                unit.Return.NextExecutingController = unit.Straight;
                FinalizationPending = true;
            }
        }
    }
}

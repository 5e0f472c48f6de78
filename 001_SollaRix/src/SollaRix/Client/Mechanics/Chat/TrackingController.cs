using System;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// One piece of a champion's behaviour (running, turning, jumping, an ultimate...). The unit
    /// updates every controller in its TrackingControllers list once per raid frame, and only
    /// active ones act. A controller that finishes hands over to NextExecutingController; one that
    /// is switched off through IsActive = false just stops.
    /// </summary>
    public abstract class TrackingController
    {
        private bool _isActive;

        /// <summary>
        /// The unit this controller moves. It is re-pointed when a controller is carried over to
        /// the next champion.
        /// </summary>
        public UnitController Controller { get; set; }

        public TrackingController NextExecutingController { get; set; }

        /// <summary>
        /// Set to make the controller finish at the end of its next update, as if its work was
        /// done.
        /// </summary>
        public bool FinalizationPending { get; set; }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;

                if (value)
                {
                    FinalizationPending = false;
                    Begin();
                }
                else
                {
                    End();
                }
            }
        }

        /// <summary>
        /// Raised when the controller finishes its work, once the next controller has begun, so a
        /// handler sees the champion in its following state (e.g. landing after the jump's rise).
        /// </summary>
        public event Action Complete;

        public void Update(float deltaTime)
        {
            if (!_isActive)
            {
                return;
            }

            if (!FinalizationPending)
            {
                Execute(deltaTime);
            }

            if (FinalizationPending && _isActive)
            {
                Finish();
            }
        }

        protected virtual void Begin()
        {
        }

        protected abstract void Execute(float deltaTime);

        protected virtual void End()
        {
        }

        /// <summary>
        /// Stops the controller, begins the successor on the same unit and reports it complete.
        /// </summary>
        protected void Finish()
        {
            FinalizationPending = false;
            IsActive = false;

            var next = NextExecutingController;
            if (next != null && Controller != null && !Controller.Death.IsActive)
            {
                next.Controller = Controller;
                next.IsActive = true;
            }

            var handler = Complete;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

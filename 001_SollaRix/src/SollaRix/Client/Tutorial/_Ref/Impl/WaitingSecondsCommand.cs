/*
 * Waits the configured number of seconds, measured with unscaled delta time, so a changed time
 * scale does not stretch or shrink the wait.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using UnityEngine;

    public sealed class WaitingSecondsCommand : TutorialCommandBase
    {
        [SerializeField]
        private float _secondsToWait;

        private float _timeLeft;

        protected override void OnStart()
        {
            base.OnStart();
            _timeLeft = _secondsToWait;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            _timeLeft -= Time.unscaledDeltaTime;

            if (_timeLeft <= 0.0f)
            {
                Status = TutorialCommandStatus.Done;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Keeps Done once the time has run out; otherwise, for example with 0.5 of 2 seconds
            // left, the status resets to None.
            Status = _timeLeft <= 0.0f ? TutorialCommandStatus.Done : TutorialCommandStatus.None;
        }
    }
}

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion drops into a roll: its collider shrinks so it passes under obstacles, and it
    /// rolls on for the first half of the tumble time before TumbleOut.
    /// </summary>
    public sealed class TumbleInController : TrackingController
    {
        private float _time;

        protected override void Begin()
        {
            _time = 0.0f;
            Controller.SetColliderSize(true);
            Controller.SetAnimation(Character.AnimatorController.States.TumbleIn);
        }

        protected override void Execute(float deltaTime)
        {
            var unit = Controller;
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);

            _time += deltaTime;
            if (_time >= unit.Settings.TumbleTime * 0.5f)
            {
                FinalizationPending = true;
            }
        }
    }
}

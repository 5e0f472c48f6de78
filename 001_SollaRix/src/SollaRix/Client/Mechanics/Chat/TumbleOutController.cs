namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion rolls out and stands up: the collider gets its full size back when the second
    /// half of the tumble time is over.
    /// </summary>
    public sealed class TumbleOutController : TrackingController
    {
        private float _time;

        protected override void Begin()
        {
            _time = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.TumbleOut);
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

        protected override void End()
        {
            Controller.SetColliderSize(false);
        }
    }
}

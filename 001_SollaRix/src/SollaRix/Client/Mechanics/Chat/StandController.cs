namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// Standing on the spot: the champion brakes to a halt and stays there until the controller is
    /// finished (run on) or replaced.
    /// </summary>
    public sealed class StandController : TrackingController
    {
        protected override void Begin()
        {
            Controller.TargetSpeed = 0.0f;
            Controller.CurrSpeed = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.Idle);
        }

        protected override void Execute(float deltaTime)
        {
        }

        protected override void End()
        {
            Controller.TargetSpeed = Controller.Speed;
            Controller.CurrAcceleration = Controller.Acceleration;
        }
    }
}

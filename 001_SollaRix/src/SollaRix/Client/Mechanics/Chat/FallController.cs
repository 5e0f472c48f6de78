namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion is knocked to the ground: it stops and lies there until the controller is
    /// finished by whatever knocked it down (a chain drag, a shock, a boulder).
    /// </summary>
    public sealed class FallController : TrackingController
    {
        protected override void Begin()
        {
            Controller.TargetSpeed = 0.0f;
            Controller.CurrSpeed = 0.0f;
            Controller.SetAnimation(Character.AnimatorController.States.WallBounceAndDizzy);
        }

        protected override void Execute(float deltaTime)
        {
        }
    }
}

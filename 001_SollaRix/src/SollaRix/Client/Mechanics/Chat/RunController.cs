namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// Straight running: the champion moves cell by cell along the waypoint graph at its current
    /// speed. At each cell it goes on in the same direction, takes a pending turn where the graph
    /// allows it, or bounces off the wall at a dead end.
    /// </summary>
    public sealed class RunController : TrackingController
    {
        protected override void Begin()
        {
            // Running upright: a tumble cut short leaves no shrunken collider behind.
            Controller.SetColliderSize(false);
            Controller.SetAnimation(Character.AnimatorController.States.Run);
        }

        protected override void Execute(float deltaTime)
        {
            Controller.MoveAlongPath(Controller.CurrSpeed * deltaTime);
        }
    }
}

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion throws a bomb ahead: after the throw time it blows up every trap within
    /// Radius of the point Range ahead.
    /// </summary>
    public sealed class UltBombController : UltimateControllerBase
    {
        public float Range = 8.0f;

        public float Radius = 4.0f;

        public float ThrowTime = 0.5f;

        protected override float Duration
        {
            get { return ThrowTime; }
        }

        protected override void OnStop(UnitController unit)
        {
            DestroyTraps(Ahead(unit, Range), Radius);
        }
    }
}

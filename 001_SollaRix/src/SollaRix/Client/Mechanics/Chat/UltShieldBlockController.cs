namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion raises its shield: no damage reaches it for BlockTime seconds while it keeps
    /// running.
    /// </summary>
    public sealed class UltShieldBlockController : UltimateControllerBase
    {
        public float BlockTime = 3.0f;

        protected override float Duration
        {
            get { return BlockTime; }
        }

        protected override void OnStart(UnitController unit)
        {
            unit.SpeedRegulator.AddShield();
        }

        protected override void OnStop(UnitController unit)
        {
            unit.SpeedRegulator.RemoveShield();
        }
    }
}

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion flies over the path at FlightHeight for FlightTime seconds: traps cannot reach
    /// it and any effect it carried is shaken off.
    /// </summary>
    public sealed class UltFlightController : UltimateControllerBase
    {
        public float FlightHeight = 4.0f;

        public float FlightTime = 3.0f;

        public override bool MovesUnit
        {
            get { return true; }
        }

        protected override float Duration
        {
            get { return FlightTime; }
        }

        protected override void OnStart(UnitController unit)
        {
            unit.Effects.DiscardAll();
            unit.SpeedRegulator.AddShield();
            unit.SetHeight(FlightHeight);
        }

        protected override void OnUpdate(UnitController unit, float deltaTime)
        {
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);
        }

        protected override void OnStop(UnitController unit)
        {
            unit.SetHeight(0.0f);
            unit.SpeedRegulator.RemoveShield();
        }
    }
}

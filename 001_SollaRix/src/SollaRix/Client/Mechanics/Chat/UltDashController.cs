namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// A burst of speed: the champion runs at SpeedFactor times its speed for DashTime seconds and
    /// takes no damage meanwhile, then slows back down.
    /// </summary>
    public sealed class UltDashController : UltimateControllerBase
    {
        public float SpeedFactor = 2.5f;

        public float DashTime = 1.0f;

        public override bool MovesUnit
        {
            get { return true; }
        }

        protected override float Duration
        {
            get { return DashTime; }
        }

        protected override void OnStart(UnitController unit)
        {
            unit.CurrSpeed = unit.Speed * SpeedFactor;
            unit.TargetSpeed = unit.CurrSpeed;
            unit.SpeedRegulator.AddShield();
        }

        protected override void OnUpdate(UnitController unit, float deltaTime)
        {
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);
        }

        protected override void OnStop(UnitController unit)
        {
            unit.TargetSpeed = unit.Speed;
            unit.CurrAcceleration = unit.Acceleration;
            unit.SpeedRegulator.RemoveShield();
        }
    }
}

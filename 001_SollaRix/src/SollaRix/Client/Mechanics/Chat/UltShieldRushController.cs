using SollaRix.Services.Containers.Ultimates;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion charges behind its shield: it starts at the container's StartSpeed, brakes
    /// with BrakingAcceleration towards its own speed and smashes the traps it runs through, until
    /// MaxDistance is covered.
    /// </summary>
    public sealed class UltShieldRushController : UltimateControllerBase
    {
        public float SmashRadius = 2.0f;

        private float _distance;

        private ShieldRushContainer Rush
        {
            get { return Container as ShieldRushContainer ?? new ShieldRushContainer { StartSpeed = 20.0f, BrakingAcceleration = 10.0f, MaxDistance = 20.0f }; }
        }

        public override bool MovesUnit
        {
            get { return true; }
        }

        protected override void OnStart(UnitController unit)
        {
            var rush = Rush;
            _distance = 0.0f;
            unit.CurrSpeed = rush.StartSpeed;
            unit.TargetSpeed = unit.Speed;
            unit.CurrAcceleration = rush.BrakingAcceleration;
            unit.SpeedRegulator.AddShield();
        }

        protected override void OnUpdate(UnitController unit, float deltaTime)
        {
            var step = unit.CurrSpeed * deltaTime;
            unit.MoveAlongPath(step);
            _distance += step;
            DestroyTraps(unit.transform.position, SmashRadius);
        }

        protected override bool IsOver()
        {
            return _distance >= Rush.MaxDistance;
        }

        protected override void OnStop(UnitController unit)
        {
            unit.CurrAcceleration = unit.Acceleration;
            unit.SpeedRegulator.RemoveShield();
        }
    }
}

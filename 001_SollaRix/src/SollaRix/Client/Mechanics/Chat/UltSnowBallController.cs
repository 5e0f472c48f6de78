/*
 * Drives the unit along its path as a growing snowball. OnStart resets distance and speed, shrinks
 * the collider and adds a shield. OnUpdate speeds the unit up and moves it each frame, and the
 * base class stops it once IsOver finds the travelled distance reached. OnStop undoes the collider
 * and shield and hands the unit back its own speed and acceleration.
 */
using SollaRix.Services.Containers.Ultimates;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The champion rolls up into a snowball: small, untouchable and speeding up from the
    /// container's StartSpeed by its Acceleration, for Distance plus the extra tumble distance.
    /// </summary>
    public sealed class UltSnowBallController : UltimateControllerBase
    {
        private float _distance;
        private float _speed;

        private SnawBallContainer Ball
        {
            // With no container, a new default is built on each read, so every frame sees the same
            // values.
            get { return Container as SnawBallContainer ?? new SnawBallContainer { StartSpeed = 10.0f, Acceleration = 5.0f, Distance = 20.0f }; }
        }

        public override bool MovesUnit
        {
            get { return true; }
        }

        protected override void OnStart(UnitController unit)
        {
            _distance = 0.0f;
            _speed = Ball.StartSpeed;
            unit.SetColliderSize(true);
            unit.SpeedRegulator.AddShield();
            unit.SetAnimation(Character.AnimatorController.States.TumbleOn);
        }

        protected override void OnUpdate(UnitController unit, float deltaTime)
        {
            // Speed grows before the step is taken: StartSpeed 10, Acceleration 5 and a 0.1 s
            // frame give a speed of 10.5 and a step of 1.05 units.
            _speed += Ball.Acceleration * deltaTime;
            unit.CurrSpeed = _speed;
            unit.TargetSpeed = _speed;

            var step = _speed * deltaTime;
            unit.MoveAlongPath(step);
            _distance += step;
        }

        protected override bool IsOver()
        {
            var ball = Ball;
            return _distance >= ball.Distance + ball.AdditionalTumbleDisatnce;
        }

        protected override void OnStop(UnitController unit)
        {
            unit.SetColliderSize(false);
            unit.SpeedRegulator.RemoveShield();
            unit.TargetSpeed = unit.Speed;
            unit.CurrAcceleration = unit.Acceleration;
        }
    }
}

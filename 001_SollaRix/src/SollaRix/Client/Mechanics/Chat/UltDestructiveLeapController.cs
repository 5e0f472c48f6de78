using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// A long, high leap along the path; nothing hurts the champion in the air, and on landing it
    /// smashes every trap within Radius.
    /// </summary>
    public sealed class UltDestructiveLeapController : UltimateControllerBase
    {
        public float HeightFactor = 2.0f;

        public float TimeFactor = 1.5f;

        public float Radius = 4.0f;

        public override bool MovesUnit
        {
            get { return true; }
        }

        protected override float Duration
        {
            get { return Controller.JumpTime * TimeFactor; }
        }

        protected override void OnStart(UnitController unit)
        {
            unit.SpeedRegulator.AddShield();
        }

        protected override void OnUpdate(UnitController unit, float deltaTime)
        {
            unit.MoveAlongPath(unit.CurrSpeed * deltaTime);
            var t = Mathf.Clamp01(Elapsed / Duration);
            unit.SetHeight(unit.Settings.JumpHeight * HeightFactor * Mathf.Sin(t * Mathf.PI));
        }

        protected override void OnStop(UnitController unit)
        {
            unit.SetHeight(0.0f);
            unit.SpeedRegulator.RemoveShield();
            DestroyTraps(unit.transform.position, Radius);
        }
    }
}

using SollaRix.Client.Mechanics.TrapControllers;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// A disrupting roar: the wave goes out ahead and every trap within Radius of the point Range
    /// ahead stops working for the rest of the raid (it is not destroyed).
    /// </summary>
    public sealed class UltRoarController : UltimateControllerBase
    {
        public float Range = 6.0f;

        public float Radius = 6.0f;

        protected override float Duration
        {
            get { return Controller.EffectSettings.RoarWave.EffectTime; }
        }

        protected override void OnStart(UnitController unit)
        {
            unit.EffectSettings.RoarWave.Enable(unit);
            unit.EffectSettings.RoarWave.Update(unit.transform.position, 1.0f);

            var center = Ahead(unit, Range);
            var traps = UnityEngine.Object.FindObjectsOfType<TrapControllerBase>();
            for (int i = 0; i < traps.Length; i++)
            {
                var trap = traps[i];
                if (trap != null && (trap.transform.position - center).sqrMagnitude <= Radius * Radius)
                {
                    trap.enabled = false;
                }
            }
        }

        protected override void OnStop(UnitController unit)
        {
            unit.EffectSettings.RoarWave.Disable(unit, unit.CurrSpeed);
        }
    }
}

using SollaRix.Client;
using SollaRix.Client.Mechanics.Chat;
using SollaRix.Services.Containers.Ultimates;

namespace Assets.Scripts.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// The champion turns see-through for the container's Duration, and aiming traps such as the
    /// ballista do not notice it. It can be stopped early, e.g. to switch champions.
    /// </summary>
    public class InvisibilityUltimate : UltimateControllerBase
    {
        private const string Transparency = "_Transparency";

        public float TransparencyValue = 0.7f;

        protected override float Duration
        {
            get
            {
                var invisibility = Container as InvisibilityContainer;
                return invisibility != null ? invisibility.Duration : 5.0f;
            }
        }

        protected override void OnStart(UnitController unit)
        {
            SetTransparency(unit, TransparencyValue);
        }

        protected override void OnStop(UnitController unit)
        {
            SetTransparency(unit, 0.0f);
        }

        private static void SetTransparency(UnitController unit, float value)
        {
            if (unit.Renderer != null && unit.Renderer.material != null)
            {
                unit.Renderer.material.SetFloat(Transparency, value);
            }
        }
    }
}

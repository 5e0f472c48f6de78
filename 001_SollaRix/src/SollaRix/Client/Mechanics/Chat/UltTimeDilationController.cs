using SollaRix.Services.Containers.Ultimates;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// Slows the world: time runs at the container's TimeScaleFactor for its Duration, then at
    /// normal speed again.
    /// </summary>
    public sealed class UltTimeDilationController : UltimateControllerBase
    {
        private TimeDilationContainer Dilation
        {
            get { return Container as TimeDilationContainer ?? new TimeDilationContainer { Duration = 3.0f, TimeScaleFactor = 0.5f }; }
        }

        protected override float Duration
        {
            get { return Dilation.Duration; }
        }

        protected override void OnStart(UnitController unit)
        {
            Time.timeScale = Dilation.TimeScaleFactor;
        }

        protected override void OnStop(UnitController unit)
        {
            Time.timeScale = 1.0f;
        }
    }
}

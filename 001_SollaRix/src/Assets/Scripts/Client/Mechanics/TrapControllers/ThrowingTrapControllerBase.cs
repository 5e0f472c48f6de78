using System;
using SollaRix.Client.Mechanics.TrapControllers;

namespace Assets.Scripts.Client.Mechanics.TrapControllers
{
    /// <summary>
    /// A trap that throws missiles. Each throw is announced through MissileCreated, which the
    /// appearance effects listen to.
    /// </summary>
    public abstract class ThrowingTrapControllerBase : TrapControllerBase
    {
        public event Action MissileCreated;

        protected void RaiseMissleCreated()
        {
            var handler = MissileCreated;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

/*
 * A visual effect bound to a TrapControllerBase: it is initialized, enabled and disabled with the
 * controller, reports IsEnabled, and is finally destroyed.
 */
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers
{
    public interface ITrapVisualEffect
    {
        bool IsEnabled { get; }

        void Initialize(TrapControllerBase controller);

        void Enable(TrapControllerBase controller);

        void Disable(TrapControllerBase controller);

        void Destroy();        
    }
}

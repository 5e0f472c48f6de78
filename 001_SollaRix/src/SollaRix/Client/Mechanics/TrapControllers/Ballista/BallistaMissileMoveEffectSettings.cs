/*
 * Implements ITrapVisualEffect with no behaviour: every method returns at once and IsEnabled is
 * never set, so it stays false.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Mechanics.TrapControllers.Ballista
{
    [Serializable]
    public sealed class BallistaMissileMoveEffectSettings: ITrapVisualEffect
    {
        public bool IsEnabled { get; private set; }

        public void Initialize(TrapControllerBase controller) { }
        public void Enable(TrapControllerBase controller) { }
        public void Disable(TrapControllerBase controller) { }
        public void Destroy() { }
    }
}

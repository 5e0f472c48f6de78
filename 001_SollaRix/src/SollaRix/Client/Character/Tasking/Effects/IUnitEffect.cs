/*
 * An effect that is applied to a UnitController through Activate, Update and Interrupt calls, and
 * raises Elapsed with itself.
 */
using System;

namespace SollaRix.Client.Character.Tasking.Effects
{
    public interface IUnitEffect
    {
        event Action<IUnitEffect> Elapsed;
        void Activate(UnitController unitController);
        void Update(UnitController unitController);
        void Interrupt(UnitController unitController);
    }
}

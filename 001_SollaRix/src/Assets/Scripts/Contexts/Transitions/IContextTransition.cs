/*
 * Transition that can be started and stopped; Finished reports the transition, a bool and an
 * ILocalContext.
 */
using System;

namespace Assets.Scripts.Contexts.Transitions
{
    public interface IContextTransition
    {
        event Action<IContextTransition, bool, ILocalContext> Finished;

        void Start();
        void Stop();
    }
}

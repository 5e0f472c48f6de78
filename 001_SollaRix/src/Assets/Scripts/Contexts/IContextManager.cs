/*
 * Manages switches between local contexts: Reset takes the application controller, a level name
 * and a reload flag, StartTransition runs a transition, and events report its start, its finish
 * with a bool, and a change between two context types.
 */
using System;
using Assets.Scripts.Contexts.Transitions;
using SollaRix.Scripts;

namespace Assets.Scripts.Contexts
{
    public interface IContextManager
    {
        event Action TransitionStarted;
        event Action<bool> TransitionFinished;
        event Action<LocalContextType, LocalContextType> ContextChanged;
        void Reset(ApplicationController applicationController, string levelName, bool reloadRequried);
        void StartTransition(IContextTransition transition);
    }
}

/*
 * Keeps one state object per type in a dictionary and tracks which one is active, so callers
 * switch camera modes by naming a type.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Camera
{
    public class StateControllerBase : AbstractStateController
    {
        private Dictionary<Type, IStateBase> states;
        private IStateBase activeState;

        public StateControllerBase()
        {
            states = new Dictionary<Type, IStateBase>();
        }
        
        
        /// <summary>
        /// Dictionary.Add throws if this type is already registered; ActivateState checks IsState
        /// before calling it.
        /// </summary>
        public override T AddState<T>()
        {
            var state = new T();
            states.Add(typeof(T), state);
            return state;
        }

        public override T GetState<T>()
        {
            return states.ContainsKey(typeof(T)) ? states[typeof(T)] as T : null;
        }

        /// <summary>
        /// Creates the state on first use, deactivates the previous one, then activates the new
        /// one; re-activating the current state runs Deactivate then Activate on the same object,
        /// and the result is always true.
        /// </summary>
        public override bool ActivateState<T>()
        {
            if (!IsState<T>())
                AddState<T>();

            var state = GetState<T>();
            
            if (activeState != null) activeState.Deactivate();
            state.Activate();
            activeState = state;
            
            return true;
        }

        public override bool UpdateState<T>()
        {
            if (IsState<T>())
                GetState<T>().Update();

            return true;
        }

        public override bool IsState<T>()
        {
            return GetState<T>() != null;
        }

        public override bool IsStateActive<T>()
        {
            return GetState<T>() == activeState;
        }
    }
}

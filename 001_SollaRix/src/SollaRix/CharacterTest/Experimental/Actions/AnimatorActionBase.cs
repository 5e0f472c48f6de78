/*
 * Base for actions that act on an Animator: the interface entry point rejects a null animator with
 * a logged error, so subclass Execute overrides only receive a non-null one.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental.Actions
{
    public abstract class AnimatorActionBase : IAction<Animator>
    {
        #region Methods

        protected abstract void Execute(Animator animator);

        #endregion Methods

        #region Implemented Interfaces

        #region IAction<Animator>

        void IAction<Animator>.Execute(Animator arg)
        {
            if (arg == null)
            {
                Debug.LogError("Animator is null");
                return;
            }

            Execute(arg);
        }

        #endregion IAction<Animator>

        #endregion Implemented Interfaces
    }
}

/*
 * Fires one named Animator trigger each time it executes; the trigger name is hashed on first use
 * and cached in this instance.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental.Actions
{
    public sealed class SetTriggerAnimatorAction : AnimatorActionBase
    {
        #region Fields

        private int? _triggerHash;

        #endregion Fields

        #region Constructors and Destructors

        public SetTriggerAnimatorAction(string triggerName)
        {
            TriggerName = triggerName;
        }

        #endregion Constructors and Destructors

        #region Properties

        public string TriggerName { get; private set; }

        #endregion Properties

        #region Overrides

        protected override void Execute(Animator animator)
        {
            if (_triggerHash == null)
            {
                _triggerHash = Animator.StringToHash(TriggerName);
            }

            // Setting a trigger that is already set leaves it set; the Animator clears it when a
            // transition consumes it.
            animator.SetTrigger(_triggerHash.Value);
        }

        #endregion Overrides
    }
}

/*
 * Sets one float parameter of an Animator to a value fixed at construction, such as the turn
 * direction of -1 or +1.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Experimental.Actions
{
    public sealed class SetFloatAnimatorAction : AnimatorActionBase
    {
        #region Fields

        private int? _floatHash;

        #endregion Fields

        #region Constructors and Destructors

        public SetFloatAnimatorAction(string floatName, float value)
        {
            FloatName = floatName;
            Value = value;
        }

        #endregion Constructors and Destructors

        #region Properties

        public string FloatName { get; private set; }

        public float Value { get; private set; }

        #endregion Properties

        #region Overrides

        protected override void Execute(Animator animator)
        {
            // The name is hashed on first execution and reused afterwards, so FloatName must stay
            // unchanged after that; its private setter keeps it fixed.
            if (_floatHash == null)
            {
                _floatHash = Animator.StringToHash(FloatName);
            }

            animator.SetFloat(_floatHash.Value, Value);
        }

        #endregion Overrides
    }
}

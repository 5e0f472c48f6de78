/*
 * When the Animator enters the state this behaviour is attached to, it calls JumpDown on a
 * CharacterMovementController found on the Animator's GameObject; if there is none, nothing
 * happens.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class JumpDownMovementBehaviour : StateMachineBehaviour
    {
        #region Overrides of StateMachineBehaviour

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var character = animator.GetComponent<CharacterMovementController>();
            if (character != null)
            {
                character.JumpDown();
            }
        }

        #endregion Overrides of StateMachineBehaviour
    }
}

/*
 * On entering its animator state, starts a jump up through the character movement controller on
 * the same object, or does nothing if that component is absent.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class JumpUpMovementBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<CharacterMovementController>();
            if (movementController != null)
            {
                movementController.JumpUp();
            }
        }
    }
}

/*
 * On entering its animator state, puts the character into idle through its movement controller,
 * which stops every running movement; nothing happens if the controller is missing.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class StopMovementBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<CharacterMovementController>();
            if (movementController != null)
            {
                movementController.Idle();
            }
        }
    }
}

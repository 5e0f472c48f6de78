/*
 * On entering its animator state, starts forward motion through the character movement controller;
 * without that component the call is skipped.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class StraightMovementBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<CharacterMovementController>();
            if (movementController != null)
            {
                movementController.Straight();
            }
        }
    }
}

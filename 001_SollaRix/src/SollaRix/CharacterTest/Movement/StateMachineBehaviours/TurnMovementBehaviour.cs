/*
 * On entering its animator state, starts an arc turn on the movement loop with an angle taken from
 * an animator float, and reports completion back to the animator.
 */
using SollaRix.CharacterTest.Movement.Trajectories;
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class TurnMovementBehaviour : StateMachineBehaviour
    {
        [SerializeField]
        private float _angle = 90;
        
        [SerializeField]
        private string _turnAngleFloatName = "TurnAngleFloat";

        [SerializeField]
        private string _turnFinishedTriggerName = "FinishedTurnTrigger";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<MovementLoopComponent>();
            if (movementController != null)
            {
                // The float is clamped to the range -1 to 1 and scales the configured angle; 0.5
                // with an angle of 90 gives a 45 degree turn.
                var rawAngle = Mathf.Clamp(animator.GetFloat(_turnAngleFloatName), -1, 1);
                var angle = rawAngle*_angle;

                movementController.StartMovement(new TurnMovement(angle, 
                    () =>
                        {
                            // This runs when the turn finishes and also when it is stopped early.
                            // Resetting the float keeps a stale value from steering the next turn.
                            animator.SetTrigger(_turnFinishedTriggerName);
                            animator.SetFloat(_turnAngleFloatName, 0);
                        }));
            }
        }
    }
}

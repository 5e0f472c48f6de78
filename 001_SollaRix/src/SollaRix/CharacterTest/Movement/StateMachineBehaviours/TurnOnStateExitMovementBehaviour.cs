/*
 * When its animator state is left, rotates the character on the movement loop by the configured
 * angle scaled by an animator float clamped to the range -1 to 1, using a linear curve; for
 * example, -1 with an angle of 60 turns by -60 degrees.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class TurnOnStateExitMovementBehaviour : StateMachineBehaviour
    {
        [Range(-180, 180)]
        [SerializeField]
        private float _angle;
        
        [SerializeField]
        private string _turnAngleFloatName = "TurnAngleFloat";

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<MovementLoopComponent>();
            if (movementController != null)
            {
                var rawAngle = Mathf.Clamp(animator.GetFloat(_turnAngleFloatName), -1, 1);
                var angle = rawAngle * _angle;

                movementController.StartMovement(new CurveRotateMovement(angle, AnimationCurve.Linear(0, 0, 1, 1)));
            }
        }
    }
}

/*
 * On entering its animator state, starts a curve-driven rotation by the configured angle on the
 * object's movement loop.
 */
using UnityEngine;

namespace SollaRix.CharacterTest.Movement.StateMachineBehaviours
{
    public sealed class RotateMovementBehaviour : StateMachineBehaviour
    {
        [Range(-180, 180)]
        [SerializeField]
        private float _angle;

        [SerializeField]
        private AnimationClip _clip;

        [SerializeField]
        private AnimationCurve _angleCurve = AnimationCurve.Linear(0,0,1,1);
        
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            var movementController = animator.GetComponent<MovementLoopComponent>();
            if (movementController != null)
            {
                // A new movement is created on each entry, so re-entering the state while an
                // earlier turn is running adds a second rotation rather than restarting the first.
                movementController.StartMovement(new CurveRotateMovement(_angle, _angleCurve));
            }
        }
    }
}

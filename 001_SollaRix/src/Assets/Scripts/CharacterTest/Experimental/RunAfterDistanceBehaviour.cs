/*
 * Counts how far the animator's object moves after its state is entered and, once that path length
 * reaches a threshold, asks the character's actions component to run. The distance is the sum of
 * each frame's position change, so a zig-zag path counts in full rather than as straight-line
 * displacement.
 */
using SollaRix.CharacterTest.Experimental.Actions;
using UnityEngine;

namespace Assets.Scripts.CharacterTest.Experimental
{
    public sealed class RunAfterDistanceBehaviour : StateMachineBehaviour
    {
        [SerializeField]
        private float _maxDistance = 16;
        private float _distanceTraveled;
        private Vector3 _lastPosition;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            // Resetting on entry means any movement made before the state began is not counted.
            _lastPosition = animator.transform.position;
            _distanceTraveled = 0;
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex);

            var currentPosition = animator.transform.position;
            var movementDelta = currentPosition - _lastPosition;
            _distanceTraveled += movementDelta.magnitude;
            _lastPosition = currentPosition;

            // The total is not reset after it passes the threshold, so Run.Execute is called on
            // every update for the rest of the state.
            if (_distanceTraveled >= _maxDistance)
            {
                var actions = animator.GetComponent<CharacterActionsControllerComponent>();
                if (actions != null)
                {
                    actions.Run.Execute();
                }
            }
        }
    }
}

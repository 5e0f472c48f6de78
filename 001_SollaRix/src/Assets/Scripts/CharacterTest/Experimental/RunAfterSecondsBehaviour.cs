/*
 * Triggers the character's run action once the animator state has been active for a configured
 * number of seconds, counting time with Time.deltaTime from state entry.
 */
using SollaRix.CharacterTest.Experimental.Actions;
using UnityEngine;

namespace Assets.Scripts.CharacterTest.Experimental
{
    public sealed class RunAfterSecondsBehaviour : StateMachineBehaviour
    {
        [SerializeField]
        private float _seconds;

        private float _elapsedSeconds;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            _elapsedSeconds = 0f;
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateUpdate(animator, stateInfo, layerIndex);
            _elapsedSeconds += Time.deltaTime;

            // With _seconds left at 0 this fires on the first update. After the time is reached it
            // fires on every later update while the state lasts, because the timer is only reset
            // on entry.
            if (_elapsedSeconds >= _seconds)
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

/*
 * Turns raid input into calls on the character manager's active input handling policy, passing the
 * raid controller's commands marshall each time. Touch gestures arrive through EasyTouch events
 * that Start subscribes and Stop removes. Keyboard keys are polled in each Update, so the same
 * actions can be driven from a desktop. Every entry point reads the policy fresh from
 * CharacterManager.Instance, so a policy swapped mid-raid takes effect on the next input, and a
 * null policy is logged and that input dropped.
 */
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using UnityEngine;

namespace Assets.Scripts.Contexts.Input
{
    /// <summary>
    /// The EasyTouch events are static and reached through the type name, so Stop has to follow
    /// Start; otherwise the events keep this handler and keep forwarding gestures to it.
    /// </summary>
    public class RaidInputHandler : IGameLogicActivity
    {
        public RaidInputHandler()
        {
        }

        void IGameLogicActivity.Start()
        {
            EasyTouch.On_SwipeEnd += OnSwipeEnd;
            EasyTouch.On_SimpleTap += OnSimpleTap;
        }

        void IGameLogicActivity.Update()
        {
            var policy = CharacterManager.Instance.ActiveInputHandlingPolicy;
            var raidCommandsMarshall = RaidController.Instance.RaidCommandsMarshall;
            if (policy == null)
            {
                Debug.LogError("CharacterManager.Instance.ActiveInputHandlingPolicy is null");
                return;
            }

            // Space is split into press and release: GetKeyDown calls OnStandDown on the frame the
            // key goes down, and GetKeyUp calls OnStandUp on the frame it comes up.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Space))
            {
                policy.OnStandDown(raidCommandsMarshall);
            }

            if (UnityEngine.Input.GetKeyUp(KeyCode.Space))
            {
                policy.OnStandUp(raidCommandsMarshall);
            }

            // The arrow keys mirror the four swipe directions handled in OnSwipeEnd and fire on
            // key release, so one key press gives exactly one swipe.
            if (UnityEngine.Input.GetKeyUp(KeyCode.UpArrow))
            {
                policy.OnSwipeUp(raidCommandsMarshall);
            }

            if (UnityEngine.Input.GetKeyUp(KeyCode.DownArrow))
            {
                policy.OnSwipeDown(raidCommandsMarshall);
            }

            if (UnityEngine.Input.GetKeyUp(KeyCode.LeftArrow))
            {
                policy.OnSwipeLeft(raidCommandsMarshall);
            }

            if (UnityEngine.Input.GetKeyUp(KeyCode.RightArrow))
            {
                policy.OnSwipeRight(raidCommandsMarshall);
            }

            // Keypad 0 reaches the policy's debugging halt, which has no touch gesture mapped to
            // it here.
            if (UnityEngine.Input.GetKeyUp(KeyCode.Keypad0))
            {
                policy.OnDebuggingHalt(raidCommandsMarshall);
            }
        }

        void IGameLogicActivity.Stop()
        {
            EasyTouch.On_SwipeEnd -= OnSwipeEnd;
            EasyTouch.On_SimpleTap -= OnSimpleTap;
        }

        void IGameLogicActivity.Destroy()
        {
        }

        private void OnSwipeEnd(Gesture gesture)
        {
            var policy = CharacterManager.Instance.ActiveInputHandlingPolicy;
            var raidCommandsMarshall = RaidController.Instance.RaidCommandsMarshall;
            if (policy == null)
            {
                Debug.LogError("CharacterManager.Instance.ActiveInputHandlingPolicy is null");
                return;
            }

            // Swipe directions other than these four fall through the switch and are ignored.
            switch (gesture.swipe)
            {
                case EasyTouch.SwipeDirection.Up:
                    policy.OnSwipeUp(raidCommandsMarshall);
                    break;
                case EasyTouch.SwipeDirection.Down:
                    policy.OnSwipeDown(raidCommandsMarshall);
                    break;
                case EasyTouch.SwipeDirection.Left:
                    policy.OnSwipeLeft(raidCommandsMarshall);
                    break;
                case EasyTouch.SwipeDirection.Right:
                    policy.OnSwipeRight(raidCommandsMarshall);
                    break;
            }
        }

        private void OnSimpleTap(Gesture gesture)
        {
            var policy = CharacterManager.Instance.ActiveInputHandlingPolicy;
            if (policy == null)
            {
                Debug.LogError("CharacterManager.Instance.ActiveInputHandlingPolicy is null");
                return;
            }

            // Unlike Update and OnSwipeEnd, this handler fetches the marshall only after the null
            // check has passed.
            policy.OnSingleTap(RaidController.Instance.RaidCommandsMarshall);
        }
    }
}

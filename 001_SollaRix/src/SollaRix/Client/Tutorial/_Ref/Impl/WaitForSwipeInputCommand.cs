/*
 * Waits for an EasyTouch swipe in the configured direction and finishes on the first swipe that
 * matches. A matching swipe can also be turned into a character input command and passed to the
 * character manager. Swipes in other directions are ignored, and a direction of None fails the
 * command at start.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Character;
    using SollaRix.Client.Mechanics.Raid.CommandsHandling;

    using UnityEngine;

    public sealed class WaitForSwipeInputCommand : TutorialCommandBase
    {
        private CharacterManager _characterManager;

        [SerializeField]
        private bool _sendToRaidController;

        [SerializeField]
        private EasyTouch.SwipeDirection _waitingSwipeType;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _characterManager = links.CharacterManager;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Checked before subscribing, so a command that fails here never listens to EasyTouch.
            if (_waitingSwipeType == EasyTouch.SwipeDirection.None)
            {
                Debug.LogWarning("Swype type is SwipeType.None");
                Status = TutorialCommandStatus.Fail;
                return;
            }

            EasyTouch.On_Swipe += Swiped;
        }

        protected override void OnStop()
        {
            base.OnStop();
            EasyTouch.On_Swipe -= Swiped;
        }

        private void Swiped(Gesture gesture)
        {
            if (gesture.swipe == _waitingSwipeType)
            {
                var command = InputCommandType.None;

                // Maps up, down, left and right to Jump, Thumble, LeftTurn and RightTurn; any
                // other direction leaves command as None.
                switch (_waitingSwipeType)
                {
                    case EasyTouch.SwipeDirection.Up:
                        command = InputCommandType.Jump;
                        break;
                    case EasyTouch.SwipeDirection.Down:
                        command = InputCommandType.Thumble;
                        break;
                    case EasyTouch.SwipeDirection.Left:
                        command = InputCommandType.LeftTurn;
                        break;
                    case EasyTouch.SwipeDirection.Right:
                        command = InputCommandType.RightTurn;
                        break;
                }

                // Forwarded only when configured to be; otherwise the character manager receives
                // nothing for this swipe.
                if (_sendToRaidController)
                {
                    _characterManager.SetCommand(command);
                }

                StopWaiting();
            }
        }

        private void StopWaiting()
        {
            EasyTouch.On_Swipe -= Swiped;
            Status = TutorialCommandStatus.Done;
        }
    }
}

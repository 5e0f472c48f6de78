/*
 * Counts updates and finishes after the configured number of them.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using UnityEngine;

    public sealed class WaitForFramesCommand : TutorialCommandBase
    {
        [SerializeField]
        private int _frames;

        private int _framesLeft;

        protected override void OnStart()
        {
            base.OnStart();
            _framesLeft = _frames;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            _framesLeft--;
            // With _frames at 3, the status becomes Done on the third update; zero or a negative
            // value finishes on the first update.
            if (_framesLeft <= 0)
            {
                Status = TutorialCommandStatus.Done;
            }
        }
    }
}

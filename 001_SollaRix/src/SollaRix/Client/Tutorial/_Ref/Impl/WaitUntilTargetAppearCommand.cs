/*
 * Finishes as soon as the marker library returns a marker for the configured hash whose Target is
 * set. The check runs once on start, so an object that is already present finishes the command
 * immediately, and then again on every update.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Tutorial.Data.Tools;

    using UnityEngine;

    public sealed class WaitUntilTargetAppearCommand : TutorialCommandBase
    {
        [SerializeField]
        [TutorialMarkerHash]
        private string _targetHash;

        private IMarkerStaticLibrary _library;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _library = links.Markers;
        }

        protected override void OnStart()
        {
            base.OnStart();
            CheckTargetExists();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            CheckTargetExists();
        }

        private void CheckTargetExists()
        {
            // A missing marker is not logged here, unlike in GetMarkerTarget.
            var marker = _library.Get(_targetHash);

            if (marker != null && marker.Target != null)
            {
                Status = TutorialCommandStatus.Done;
            }
        }
    }
}

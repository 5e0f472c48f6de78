/*
 * Finishes when the ColliderTriggerListenerComponent on a marked target raises Triggered. On the
 * first start, the target comes from the marker library and the listener is cached. The command
 * fails if either the target or its listener is missing. Stopping and the callback both
 * unsubscribe, so the command can be started again.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Tutorial.Data.Tools;

    using UnityEngine;

    public sealed class WaitForColliderEnterCommand : TutorialCommandBase
    {
        private ColliderTriggerListenerComponent _listener;

        private GameObject _target;

        private IMarkerStaticLibrary _library;

        [TutorialMarkerHash]
        [SerializeField]
        private string _targetHash;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _library = links.Markers;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // A listener kept from an earlier run is subscribed again without a new lookup.
            if (_listener != null)
            {
                // Removing before adding keeps the subscription single even when the handler is
                // still attached from an earlier run.
                _listener.Triggered -= CallBackFunc;
                _listener.Triggered += CallBackFunc;
                return;
            }

            _target = GetMarkerTarget(_library, _targetHash);
            if (_target == null)
            {
                Debug.LogErrorFormat(this, "Target isn't specified for {0}", this);
                Status = TutorialCommandStatus.Fail;
                return;
            }

            // The listener is looked up on the target object itself, not on its children.
            _listener = _target.GetComponent<ColliderTriggerListenerComponent>();

            if (_listener == null)
            {
                Debug.LogErrorFormat(_target, "Collider listener not found {0} ", _targetHash);
                Status = TutorialCommandStatus.Fail;
                return;
            }

            _listener.Triggered += CallBackFunc;
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (_listener != null)
            {
                _listener.Triggered -= CallBackFunc;
            }
        }

        private void CallBackFunc()
        {
            // The null check covers the case where the listener was never found; unsubscribing at
            // once keeps a later trigger from firing the callback again.
            if (_listener != null)
            {
                _listener.Triggered -= CallBackFunc;
            }

            Status = TutorialCommandStatus.Done;
        }
    }
}

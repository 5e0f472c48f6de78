/*
 * Makes the player press one chosen object by laying a click-catching proxy over it. On start,
 * GetTarget finds the object, input may be blocked, and a proxy GameObject is built with a
 * matching BoxCollider and a UIWidget set to a fixed depth. The proxy takes the target's pose,
 * moves under the tutorial screen and is anchored to the target. A relay activity mirrors the
 * target collider's enabled flag each frame. A click on the proxy, or stopping the command, runs
 * Reset.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using global::Assets.Scripts.Client.Tutorial.UI;

    using SollaRix.Client.Extensions;
    using SollaRix.Client.Tutorial.Data.Tools;
    using SollaRix.Client.Tutorial.UI;

    using UnityEngine;

    public class WaitColliderToPressCommand : TutorialCommandBase
    {
        private const string ClickWaiterName = "ClickWaiter";

        private const int BestLayerDepthValue = 417;

        private IGameLogicActivity _activity;

        [SerializeField]
        private bool _blockInput;

        private BoxCollider _colliderToClick;

        /// <summary>
        /// Input-block state seen before this command blocked input; Reset puts it back, and so
        /// does the missing-collider path in OnStart.
        /// </summary>
        private bool _lastBlockState;

        /// <summary>
        /// When set, the click caught by the proxy is also sent to the covered object as an OnClick
        /// message, so that object's own handler runs.
        /// </summary>
        [SerializeField]
        private bool _pressCoveredButton;

        private bool _started;

        private GameObject _target;

        /// <summary>
        /// Marker hash of the object to press; protected so that subclasses which override
        /// GetTarget can still read it.
        /// </summary>
        [SerializeField]
        [TutorialMarkerHash]
        protected string _targetHash;

        private GameObject _tempColliderProxy;

        private ITutorialScreenController _tutorialScreen;

        private IMarkerStaticLibrary _library;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _tutorialScreen = links.TutorialScreen;
            _library = links.Markers;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _target = GetTarget();
            if (_target == null)
            {
                Status = TutorialCommandStatus.Fail;
                Debug.LogErrorFormat("Target to press is null: {0}", _targetHash);
                return;
            }

            if (_blockInput)
            {
                _lastBlockState = _tutorialScreen.IsInputBlocked();
                _tutorialScreen.BlockInput(true);
            }

            _colliderToClick = _target.GetComponent<BoxCollider>();

            // This runs after input was blocked; on failure the earlier block state is restored
            // here, since OnStop only calls Reset when a proxy exists.
            if (_colliderToClick == null)
            {
                if (_blockInput)
                {
                    _tutorialScreen.BlockInput(_lastBlockState);
                }

                Status = TutorialCommandStatus.Fail;
                Debug.LogError("Null Ref");
                return;
            }

            _tempColliderProxy = new GameObject(ClickWaiterName) { layer = 8 };
            var wd = _tempColliderProxy.AddComponent<UIWidget>();
            wd.depth = BestLayerDepthValue;

            var box = _tempColliderProxy.AddComponent<BoxCollider>();
            box.size = _colliderToClick.size;
            // Size and center are local values, so they line up with the target only while the
            // proxy has the same scale, which the transform copy below provides.
            box.center = _colliderToClick.center;

            // transform
            _tempColliderProxy.transform.parent = _colliderToClick.transform.parent;
            _tempColliderProxy.transform.position = _colliderToClick.transform.position;
            _tempColliderProxy.transform.rotation = _colliderToClick.transform.rotation;
            _tempColliderProxy.transform.localScale = _colliderToClick.transform.localScale;

            // move Temporarily to tutorial container
            _tempColliderProxy.transform.parent = _tutorialScreen.Transform;

            wd.SetAnchor(_colliderToClick.gameObject, 0, 0, 0, 0);

            // set listener
            var tempCollider = _tempColliderProxy.AddComponent<InputColliderListenerComponent>();
            tempCollider.ClickEvent += ClickCallBack;

            // keep the proxy collider's enabled state in sync each frame
            _activity = new RelayActivity { Update = () =>
                {
                    if (box != null && this._colliderToClick != null)
                    {
                       box.enabled = this._colliderToClick.enabled;
                    }
                } };

            _activity.StartExecution();
        }

        protected override void OnStop()
        {
            base.OnStop();

            if (_tempColliderProxy != null)
            {
                Reset(_tempColliderProxy.GetComponent<InputColliderListenerComponent>());
            }
        }

        /// <summary>
        /// Shared teardown for a click and for OnStop. The listener may be null, but the activity
        /// and proxy are used without checks; OnStart creates both once it passes both failure
        /// checks.
        /// </summary>
        private void Reset(InputColliderListenerComponent ctr)
        {
            if (ctr != null)
            {
                ctr.ClickEvent -= ClickCallBack;
            }

            if (_blockInput)
            {
               _tutorialScreen.BlockInput(_lastBlockState);
            }

            _activity.StopExecution();

            _tempColliderProxy.Destroy();
        }

        private void ClickCallBack(InputColliderListenerComponent ctr)
        {
            // remove reference
            Reset(ctr);

            // Reset has already restored input and removed the proxy by the time the forwarded
            // click reaches the real object.
            if (_pressCoveredButton)
            {
                _colliderToClick.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }

            Status = TutorialCommandStatus.Done;
        }

        /// <summary>
        /// Hook that OnStart uses to find the object to press; the base resolves the marker hash
        /// through the marker library.
        /// </summary>
        protected virtual GameObject GetTarget()
        {
           return GetMarkerTarget(_library, _targetHash);
        }
    }
}

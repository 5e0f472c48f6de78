/*
 * Drives the tutorial overlay: a hero portrait with a speech label that slides in on the left or
 * right, a full-screen input blocker, a pointing arrow anchored to a target and a swipe hint
 * arrow. Showing plays the side's TweenPosition forward and, when it finishes, activates the label
 * and raises HeroMovementDone. Hiding plays that tween in reverse, or snaps it back at once when
 * fast, then disables the hero sprite and raises HeroMovementDone. Only the most recently shown
 * hero sprite and label are kept in fields, and hiding acts on those whichever side is passed.
 * Clicks on the blocker button reach OnBlockPanelClick through an NGUI EventDelegate wired in
 * Awake.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;
using SollaRix.Client.Extensions.AtlasTools;
namespace SollaRix.Client.Tutorial.UI
{
    public sealed class TutorialScreenController : MonoBehaviour, ITutorialScreenController
    {
        #region Serialized data

        [SerializeField] private GameObject LeftHeroWidget;
        [SerializeField] private GameObject RightHeroWidget;
        [SerializeField] private GameObject BlockInputGameObject;
        [SerializeField] private UIButton BlockInputButton;
        [SerializeField] private UILabel LeftHeroTextLabel;
        [SerializeField] private UILabel RightHeroTextLabel;
        [SerializeField] private UIWidget ArrowWidget;        

        [SerializeField] private GameObject swipeArrow;
        [SerializeField] private EasyTouch.SwipeDirection SwipeArrowDefaultDirection;
        #endregion

        #region Runtime data

        /// <summary>
        /// Slide tween of the last shown hero; CallBackTweenFunctionIn clears its finish callbacks
        /// so the show callback does not run again when the same tween later finishes.
        /// </summary>
        UITweener _tweenerSubscribed;
        UITweener _tweenerSubscribedHide;
        /// <summary>
        /// Label GameObject of the last shown hero; it becomes active only after the slide-in ends
        /// and is deactivated at the start of any hide.
        /// </summary>
        GameObject _currentBaloon;
        UISprite _currentHero;
        #endregion

        #region Events

        /// <summary>
        /// Raised after both a show and a hide complete; the empty default delegates keep both
        /// events non-null.
        /// </summary>
        public event Action HeroMovementDone = delegate { };
        public event Action OnBlockPanelClick = delegate { };

        #endregion

        #region Public interface

        [ContextMenu("StartTweener")]
        void ITutorialScreenController.ShowHeroWithText(string hero, string text, bool fromRight)
        {
            GameObject heroGo = fromRight ? RightHeroWidget : LeftHeroWidget;
            // Inactive children are included, and the first sprite found is taken as the hero
            // portrait.
            UISprite[] mh = heroGo.GetComponentsInChildren<UISprite>(true);
            if (mh.Length == 0) Debug.Log("Error, Cant find UISprite");
            UISprite main = mh[0];
            if (main == null) Debug.Log("Error, Cant find UISprite");
            _currentHero = main;
            AtlasHolder.ShowIcon(main, hero, true);
            // The finish callback is set before PlayForward, so it is in place when the slide
            // ends.
            _tweenerSubscribed = heroGo.GetComponentsInChildren<TweenPosition>(true)[0];
            if (_tweenerSubscribed != null)
            {
                _tweenerSubscribed.SetOnFinished(CallBackTweenFunctionIn);
            }

            UILabel label = fromRight ? RightHeroTextLabel : LeftHeroTextLabel;
            label.text = text;
            _currentBaloon = label.gameObject;
            // The sprite is enabled before the slide starts so it is visible while moving;
            // CallBackTweenFunctionOut disables it again.
            _currentHero.enabled = true;
            if (_tweenerSubscribed != null)
            {
                _tweenerSubscribed.PlayForward();
            }
        }

        void ITutorialScreenController.HideHeroWithText(bool fromRight, bool fast)
        {
            GameObject au = fromRight ? RightHeroWidget : LeftHeroWidget;
            _tweenerSubscribedHide = au.GetComponentsInChildren<TweenPosition>(true)[0];
            // Fast hide snaps the tween to its start and runs the hide callback at once, so
            // HeroMovementDone is raised inside this call.
            if (fast)
            {
                if (_tweenerSubscribedHide != null)
                    _tweenerSubscribedHide.ResetToBeginning();
                CallBackTweenFunctionOut();
            }
            else
            {
                if (_tweenerSubscribedHide != null)
                {
                    _tweenerSubscribedHide.SetOnFinished(CallBackTweenFunctionOut);
                    // Reverse playback slides the hero back toward the tween's start and calls the
                    // hide callback when it arrives.
                    _tweenerSubscribedHide.PlayReverse();
                }
            }
            // The label is hidden at once on both paths, before any slide-out finishes.
            if (_currentBaloon != null) _currentBaloon.SetActive(false);
        }

        void ITutorialScreenController.BlockInput(bool toTrue)
        {
            BlockInputGameObject.SetActive(toTrue);
        }

        bool ITutorialScreenController.IsInputBlocked()
        {
            // activeSelf reports only the blocker's own flag, not whether its parents are active.
            return BlockInputGameObject.activeSelf;
        }

        void ITutorialScreenController.SetArrowToObject(GameObject target, Vector3 fromLocal, Vector3 toLocal, float angle)
        {
            if (target == null)
            {
                Debug.Log("ArrowWidget target object is Null");
                return;
            }

            // set arrow marker            
            var rotation = ArrowWidget.transform.rotation.eulerAngles;
            // Only the z angle is replaced; the arrow keeps its current x and y rotation.
            rotation.z = angle;
            ArrowWidget.transform.rotation = Quaternion.Euler(rotation);
            ArrowWidget.gameObject.SetActive(true);
            // Zero offsets pin the arrow to the target; the tween's from and to then move it in
            // local space around that point.
            ArrowWidget.SetAnchor(target.gameObject, 0, 0, 0, 0);
            var tweenPosition = ArrowWidget.GetComponentInChildren<TweenPosition>();
            // A missing tween only logs; the arrow is still shown and anchored but does not get
            // the new endpoints.
            if (tweenPosition != null)
            {
                tweenPosition.from = fromLocal;
                tweenPosition.to = toLocal;
            }
            else
            {
                Debug.LogError(string.Format("TweenPosition not found on {0}", ArrowWidget.name), ArrowWidget);
            }
        }

        /// <summary>
        /// The rotation subtracts the default direction the art points in from the requested one; e.g.
        /// default Left (90) with swipe Down (180) gives 90.
        /// </summary>
        void ITutorialScreenController.SetSwipeArrowActive(bool active, EasyTouch.SwipeDirection swipeType, float distance)
        {
            if (swipeArrow == null)
            {
                Debug.LogError("Swipe ArrowWidget is Null");
                return;
            }
            // Deactivating needs nothing more; path and rotation are only computed when
            // activating.
            swipeArrow.SetActive(active);
            if (active)
            {
                Vector2 from = Vector2.zero;
                Vector2 to = Vector2.zero;
                // Another example: default Up (0) with a swipe Right (270) gives 270.
                float angle = GetDefaultAngle(swipeType) - GetDefaultAngle(SwipeArrowDefaultDirection);

                // Each case builds a path of length twice distance, centered on the arrow's origin
                // and running in the swipe direction; Up with distance 50 goes from (0,-50) to
                // (0,50). Other directions leave both points at zero, so the arrow does not move.
                switch (swipeType)
                {
                    case EasyTouch.SwipeDirection.Up:
                        from = new Vector2(0, -distance);
                        to = new Vector2(0, distance);
                        break;
                    case EasyTouch.SwipeDirection.Down:
                        from = new Vector2(0, distance);
                        to = new Vector2(0, -distance);
                        break;
                    case EasyTouch.SwipeDirection.Left:
                        from = new Vector2(distance, 0);
                        to = new Vector2(-distance, 0);
                        break;
                    case EasyTouch.SwipeDirection.Right:
                        from = new Vector2(-distance, 0);
                        to = new Vector2(distance, 0);
                        break;
                }
                var swipeTween = swipeArrow.GetComponent<TweenPosition>();
                // Without a tween the method returns before rotating, so the arrow stays active
                // with its old rotation.
                if (swipeTween == null)
                {
                    Debug.LogError("Cant find tween");
                    return;
                }

                // Local rotation, so the angle is relative to the arrow's parent.
                swipeArrow.transform.localRotation = Quaternion.Euler(0, 0, angle);
                swipeTween.from = (Vector3)from;
                swipeTween.to = (Vector3)to;
            }
        }

        void ITutorialScreenController.HideArrow()
        {
            // Releasing the anchor first means the hidden arrow no longer follows its old target.
            ArrowWidget.ResetAnchors();
            ArrowWidget.gameObject.SetActive(false);
        }

        #endregion

        #region Properties 

        Transform ITutorialScreenController.Transform
        {
            get { return transform; }
        }

        #endregion

        /// <summary>
        /// Degrees about z for each direction: Up 0, Left 90, Down 180, Right 270. A positive z
        /// turn rotates an up-pointing vector to the left, which matches Left being 90; any other
        /// value maps to 0.
        /// </summary>
        private static float GetDefaultAngle(EasyTouch.SwipeDirection type)
        {
            switch (type)
            {
                case EasyTouch.SwipeDirection.Up:
                    return 0;

                case EasyTouch.SwipeDirection.Down:
                    return 180;

                case EasyTouch.SwipeDirection.Left:
                    return 90;

                case EasyTouch.SwipeDirection.Right:
                    return 270;

                default:
                    return 0;
            }
        }

        private void CallBackTweenFunctionIn()
        {
            // _currentBaloon is set in ShowHeroWithText before the tween plays, so it is set when
            // a show tween finishes.
            _currentBaloon.SetActive(true);
            _tweenerSubscribed.onFinished.Clear();
            HeroMovementDone.SafeInvoke();
        }

        private void CallBackTweenFunctionOut()
        {
            // Disabling the sprite at the end of the hide keeps it visible while it slides out.
            if (_currentHero != null) _currentHero.enabled = false;
            if (_tweenerSubscribedHide != null) _tweenerSubscribedHide.onFinished.Clear();
            HeroMovementDone.SafeInvoke();
        }

        private void CallBackBlockClickFunction()
        {
            OnBlockPanelClick.SafeInvoke();
        }

        void Awake()
        {
            // The callback is bound by method name as a string, so renaming
            // CallBackBlockClickFunction silently stops block-button clicks from reaching
            // OnBlockPanelClick.
            var eventDelegate = new EventDelegate();
            eventDelegate.Set(this, "CallBackBlockClickFunction");
            BlockInputButton.onClick.Add(eventDelegate);
        }
    }
}

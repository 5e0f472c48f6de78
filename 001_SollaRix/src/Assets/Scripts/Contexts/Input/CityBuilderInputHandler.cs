/*
 * Turns EasyTouch gestures and the mouse wheel into city builder camera and map input. Start saves
 * and shortens the long tap time and hooks five touch events, and Stop restores the time and
 * unhooks them, so the two must be called in pairs. Each touch handler first records the gesture's
 * position in a per-frame list of distinct positions, which supplies the two points for two-finger
 * calls. Touches are dropped while any UI is active, and a touch that starts over UI is ignored
 * until its release.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Camera;
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.Contexts.Input
{
    public class CityBuilderInputHandler : IGameLogicActivity
    {
        private const float LongTapTime = 0.25f;

        /// <summary>
        /// Frame number in which _frameGestures was last reset; the list holds only positions from
        /// that frame.
        /// </summary>
        private int _gesturesframeCount;
        /// <summary>
        /// Set when a touch starts while UI is active. Down and up events are skipped until the
        /// next up clears the flag.
        /// </summary>
        private bool _ignoreTouches;
        private float _longTapTimeBackup;

        private readonly CityBuilderController _cityBuilderController;
        private readonly List<Gesture> _frameGestures = new List<Gesture>();

        private bool FrameTouchesUpdated { get { return _gesturesframeCount == Time.frameCount; } }

        public CityBuilderInputHandler(CityBuilderController cityBuilderController)
        {
            _cityBuilderController = cityBuilderController;
        }

        void IGameLogicActivity.Start()
        {
            // Start turns EasyTouch on if needed, but Stop does not turn it off.
            if (!EasyTouch.GetEnabled())
            {
                EasyTouch.SetEnabled(true);
            }

            var touch = EasyTouch.instance;
            if (touch != null)
            {
                _longTapTimeBackup = touch.longTapTime;
                touch.longTapTime = LongTapTime;
            }

            EasyTouch.On_SimpleTap += OnSimpleTap;
            EasyTouch.On_TouchStart += OnTouchStart;
            EasyTouch.On_TouchDown += OnTouchDown;
            EasyTouch.On_TouchUp += OnTouchUp;
            EasyTouch.On_TouchUp2Fingers += OnTouchUp2Fingers;
        }

        void IGameLogicActivity.Update()
        {
            float mouseScrollChange = UnityEngine.Input.GetAxis("Mouse ScrollWheel");

            // The guard also avoids Mathf.Sign(0), which returns 1 and would zoom out with no
            // scroll.
            if (Mathf.Abs(mouseScrollChange) > 0)
            {
                // Scrolling up gives a positive axis value and a sign of -1, so an orthographic
                // size of 10 becomes 9 and the camera zooms in. Each non-zero scroll changes the
                // size by exactly 1, whatever its magnitude.
                float sign = -Mathf.Sign(mouseScrollChange);

                CameraController.Instance.SuperCamera.OrthographicSize += sign;

                _cityBuilderController.UpdateCameraCell();
            }
        }

        void IGameLogicActivity.Stop()
        {
            if (EasyTouch.instance != null)
            {
                EasyTouch.instance.longTapTime = _longTapTimeBackup;
            }

            EasyTouch.On_SimpleTap -= OnSimpleTap;
            EasyTouch.On_TouchStart -= OnTouchStart;
            EasyTouch.On_TouchDown -= OnTouchDown;
            EasyTouch.On_TouchUp -= OnTouchUp;
            EasyTouch.On_TouchUp2Fingers -= OnTouchUp2Fingers;
        }

        void IGameLogicActivity.Destroy()
        {
        }

        private void OnSimpleTap(Gesture gesture)
        {
            if (!GameUI.AnyUIActivated)
            {
                _cityBuilderController.OnSimpleTap(gesture.position);
            }
        }

        private void OnTouchStart(Gesture gesture)
        {
            UpdateFrameTouches(gesture);

            if (GameUI.AnyUIActivated)
            {
                _ignoreTouches = true;

                return;
            }

            // One finger or none goes to the single-touch path; three or more fingers are ignored.
            if (gesture.touchCount <= 1)
            {
                _cityBuilderController.OnTouchStartSingle(gesture.position);
            }
            else if (gesture.touchCount == 2)
            {
                if (!FrameTouchesUpdated)
                {
                    return;
                }

                // A two-finger call needs two distinct positions from this frame. Until the second
                // finger's event arrives, nothing is sent.
                if (_frameGestures.Count < 2)
                {
                    return;
                }

                _cityBuilderController.OnTouchStartMulti(GetFilteredPositions(_frameGestures));
            }
        }

        private void OnTouchDown(Gesture gesture)
        {
            UpdateFrameTouches(gesture);

            if (GameUI.AnyUIActivated || _ignoreTouches)
            {
                return;
            }

            if (gesture.touchCount <= 1)
            {
                _cityBuilderController.OnTouchDownSingle(gesture.position);
            }
            else if (gesture.touchCount == 2)
            {
                if (!FrameTouchesUpdated)
                {
                    return;
                }

                // With fewer than two stored positions IsTouchesEqual returns true, so no multi
                // call is made with a single point.
                if (IsTouchesEqual(_frameGestures))
                {
                    return;
                }

                _cityBuilderController.OnTouchDownMulti(GetFilteredPositions(_frameGestures));
            }
        }

        private void OnTouchUp(Gesture gesture)
        {
            UpdateFrameTouches(gesture);

            if (GameUI.AnyUIActivated || _ignoreTouches)
            {
                _ignoreTouches = false;
                return;
            }

            // Release requires touchCount == 1 exactly, while start and down also accept zero.
            if (gesture.touchCount == 1)
            {
                _cityBuilderController.OnTouchUpSingle(gesture.position);
            }
            else if (gesture.touchCount == 2)
            {
                if (!FrameTouchesUpdated)
                {
                    return;
                }

                if (IsTouchesEqual(_frameGestures))
                {
                    return;
                }

                _cityBuilderController.OnTouchUpMulti(GetFilteredPositions(_frameGestures));
            }

            // Reached only after a handled release; after an early return the list stays until the
            // next frame's first event resets it.
            _frameGestures.Clear();
        }

        private void OnTouchUp2Fingers(Gesture gesture)
        {
            _cityBuilderController.OnTouchUp2Fingers();
        }

        /// <summary>
        /// UpdateFrameTouches stores only distinct positions. This method compares the first two
        /// entries and treats fewer than two as equal.
        /// </summary>
        private static bool IsTouchesEqual(IList<Gesture> gestures)
        {
            if (gestures.Count < 2)
            {
                return true;
            }

            return gestures[0].position == gestures[1].position;
        }

        /// <summary>
        /// For example, gestures at (10,20), (10,20) and (50,60) in one frame leave the list as
        /// [(10,20), (50,60)]. The first gesture of a new frame empties the list first.
        /// </summary>
        private void UpdateFrameTouches(Gesture gesture)
        {
            int currentFrame = Time.frameCount;
            if (currentFrame != _gesturesframeCount)
            {
                _frameGestures.Clear();
                _gesturesframeCount = currentFrame;
            }

            for (int i = 0, length = _frameGestures.Count; i < length; i++)
            {
                var frameGesture = _frameGestures[i];
                if (gesture.position == frameGesture.position)
                {
                    return;
                }
            }

            _frameGestures.Add(gesture);
        }

        /// <summary>
        /// Needs at least one gesture. Takes the first position and the first later one that
        /// differs, so (10,20), (10,20), (50,60) give [(10,20), (50,60)]. If no later position
        /// differs, the second slot stays Vector2.zero.
        /// </summary>
        private Vector2[] GetFilteredPositions(IList<Gesture> gestures)
        {
            var positions = new Vector2[2];
            var prevPos = gestures[0].position;

            positions[0] = prevPos;

            for (int i = 1, count = gestures.Count; i < count; i++)
            {
                var position = gestures[i].position;

                if (prevPos != position)
                {
                    positions[1] = position;
                    break;
                }
            }

            return positions;
        }
    }
}

/*
 * Pans the orthographic camera with one finger and pinch-zooms with two. A single touch anchors
 * the grid point under the finger, and each move shifts the camera so that point follows the
 * finger. A pinch anchors the midpoint and finger distance and hands both to
 * CameraController.UpdatePosition. The two reset flags pass control between modes: after a pinch
 * the next single move re-anchors, and after a pan the next pinch move restarts the pinch.
 */
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;

namespace SollaRix.Client.Camera
{
    public class OrthographicMovementController : MovementControllerBase
    {
        private Vector3 _touchPositionGrid;
        private Vector2 _touchPositionScreen;
        private float _touchDistanceScreen;

        private bool _resetSingleTouch;
        private bool _resetMultiTouch;

        public override sealed void OnSingleTouchStart(Vector2 touchPosition)
        {
            Ray ray = CameraController.Camera.ActiveCamera.ScreenPointToRay(touchPosition);
            _touchPositionGrid = GridController.ProjectToGrid(ray);
        }

        public sealed override void OnSingleTouchDown(Vector2 touchPosition, bool moveCamera)
        {
            if (moveCamera)
            {
                Vector3 cameraPos = CameraController.Camera.transform.position;
                Vector3 currentSingleTouchPositionGrid = GridController.ProjectToGrid(CameraController.Camera.ActiveCamera.ScreenPointToRay(touchPosition));

                // Re-anchoring to the same touch before the delta makes the first move after a
                // pinch zero, so the camera does not jump.
                if (_resetSingleTouch) ResetTouch(touchPosition);

                // Anchor (10, 0, 5) and current point (12, 0, 5) give delta (-2, 0, 0), so the
                // camera moves -2 in x and keeps its height.
                Vector3 delta = ((Vector3)_touchPositionGrid - currentSingleTouchPositionGrid);
                cameraPos.x += delta.x;
                cameraPos.z += delta.z;

                CameraController.Camera.transform.position = cameraPos;

                _resetMultiTouch = true;

                if (LimitsCameraPosition)
                {
                    CameraController.Instance.CityBuilder.CameraLimitsController.LimitCameraPosition();
                }
            }

            // The anchor is refreshed after the move, and also when moveCamera is false, so the
            // next delta counts only new finger motion.
            float cameraDist;
            _touchPositionGrid = GridController.ProjectToGrid(CameraController.Camera.ActiveCamera.ScreenPointToRay(touchPosition), out cameraDist);
        }

        public sealed override void OnSingleTouchUp(Vector2 touchPosition)
        {
            _touchPositionGrid = Vector3.zero;
        }

        public sealed override void OnMultiTouchStart(Vector2[] touchPositions)
        {
            GridController.GetDistanceAndCenterPointBetweenGridPoints(touchPositions[0], touchPositions[1], CameraController.Camera.ActiveCamera, out _touchPositionGrid);
            GridController.GetCenterPointAndDistanceBetweenScreenPoints(touchPositions, CameraController.Camera.ActiveCamera, out _touchDistanceScreen);

            _resetSingleTouch = true;
            // Stops running zoom, damp and shift coroutines so they do not override the pinch.
            CameraController.Reset();
        }

        public sealed override void OnMultiTouchDown(Vector2[] touchPositions)
        {
            if (_resetMultiTouch)
            {
                OnMultiTouchStart(touchPositions);
                _resetMultiTouch = false;
                return;
            }

            _resetSingleTouch = true;

            Vector3 touchPositionGrid;
            global::Assets.Scripts.Client.Camera.SuperCamera.SuperCamera camera = CameraController.Camera;
            GridController.GetDistanceAndCenterPointBetweenGridPoints(touchPositions, camera.ActiveCamera, out touchPositionGrid);

            CameraController.UpdatePosition(touchPositions, _touchPositionGrid - touchPositionGrid, _touchDistanceScreen, LimitsCameraPosition);
        }

        public override void OnMultiTouchUp(Vector2[] touchPositions)
        {
        }

        public override void OnTouchUp2Fingers()
        {
            // Near the ground, the release animates the height back up to DampHeight: size 10 with
            // DampHeight 15 ends at 15.
            if (CameraController.Instance.SuperCamera.OrthographicSize <= CameraController.Instance.SuperCamera.DampHeight)
            {
                CameraController.Instance.DampCamera();
            }
        }

        private void ResetTouch(Vector2 touchPosition)
        {
            OnSingleTouchStart(touchPosition);
            _resetSingleTouch = false;
        }
    }
}

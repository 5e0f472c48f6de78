/*
 * Turns touches into camera moves over the grid: a one-finger drag pans so the grid point under
 * the finger stays under it, and two fingers pan and zoom along the line from the pinch center to
 * the camera. Each Start call records an anchor point and finger distance that the following Down
 * calls compare against and refresh. Height is bounded by SuperCamera.ConstrainPosition and, when
 * LimitsCameraPosition is set, by the limits controller.
 */
using SollaRix.Client.Camera;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.Controllers
{
    public class PerspectiveMovementController : Client.Camera.MovementControllerBase
    {
        private readonly global::Assets.Scripts.Client.Camera.SuperCamera.SuperCamera _camera;
        private readonly Transform _cameraTransform;
        private Vector3 _touchPosition;
        private float _touchDistance;

        /// <summary>
        /// Both references are read once here and kept for the life of this controller.
        /// </summary>
        public PerspectiveMovementController()
        {
            _camera = CameraController.Camera;
            _cameraTransform = CameraController.CamTransform;
        }

        public sealed override void OnSingleTouchStart(Vector2 touchPosition)
        {
            _touchPosition = GridController.ProjectToGrid(_camera.ActiveCamera.ScreenPointToRay(touchPosition), out _touchDistance);
        }

        public sealed override void OnMultiTouchStart(Vector2[] touchPositions)
        {
            _touchDistance = GridController.GetDistanceBetweenScreenPoints(touchPositions[0], touchPositions[1], _camera.ActiveCamera);
            _touchPosition = GridController.GetCenterPointBetweenScreenPoints(touchPositions[0], touchPositions[1], _camera.ActiveCamera);
        }

        public sealed override void OnSingleTouchDown(Vector2 touchPosition, bool moveCamera)
        {
            if (moveCamera)
            {
                var originalPos = _cameraTransform.position;
                var newPos = GridController.ProjectToGrid(_camera.ActiveCamera.ScreenPointToRay(touchPosition));
                // Old anchor minus the new grid point, applied to x and z only. Example: anchor
                // (10, 0, 5) with the finger now over (12, 0, 5) gives (-2, 0, 0), moving the
                // camera -2 on x so (10, 0, 5) returns under the finger.
                var displacement = (_touchPosition - newPos);
                originalPos.x += displacement.x;
                originalPos.z += displacement.z;
                _cameraTransform.position = originalPos;

                if (LimitsCameraPosition)
                {
                    CameraController.Instance.CityBuilder.CameraLimitsController.LimitCameraPosition();
                }
            }

            // Re-projected from the moved camera, so the next call measures only new finger
            // motion.
            _touchPosition = GridController.ProjectToGrid(_camera.ActiveCamera.ScreenPointToRay(touchPosition), out _touchDistance);
        }

        public sealed override void OnMultiTouchDown(Vector2[] touchPositions)
        {
            var camTransform = _camera.transform;
            var pos = camTransform.position; // Camera position
            
            float distance;
            var centerPoint = GridController.GetCenterPointAndDistanceBetweenScreenPoints(touchPositions, _camera.ActiveCamera, out distance); // TouchScreen Center Position
            var displacement = _touchPosition - centerPoint; // Touch keep displacement

            // Relative change in finger spread. Example: 100 before and 125 now gives dist 25 and
            // distPercent 0.2, so the camera keeps 80% of its offset from the pinch center;
            // pinching in gives a negative percent and moves it away.
            var dist = distance - _touchDistance;
            var distPercent = dist / distance; // Ammount by which distance between centers has changed
            var touchDisplacement = pos - centerPoint; // Touch - camera axis displacement

            var newCenter = centerPoint + touchDisplacement * (1 - distPercent);
            newCenter.x += displacement.x;
            newCenter.z += displacement.z;

            // Above MaxHeight or below MinHeight, the camera is placed along this direction at the
            // distance to that height, or left where it is when that distance is under the
            // threshold.
            CameraController.Instance.SuperCamera.ConstrainPosition(newCenter, touchDisplacement.normalized, SensivityThresholdInMeters);
            if (LimitsCameraPosition)
            {
                CameraController.CityBuilder.CameraLimitsController.LimitCameraPosition();
            }

            _touchPosition = GridController.GetCenterPointAndDistanceBetweenScreenPoints(touchPositions, _camera.ActiveCamera, out _touchDistance);
        }

        public sealed override void OnSingleTouchUp(Vector2 touchPosition)
        {
            // NaN distance and a zero point mark that no one-finger anchor is held until the next
            // Start.
            _touchDistance = float.NaN;
            _touchPosition = Vector3.zero;
        }

        public sealed override void OnMultiTouchUp(Vector2[] touchPositions) { }
        public sealed override void OnTouchUp2Fingers() { }
    }
    
    
}

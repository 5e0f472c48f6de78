/*
 * Keeps the orthographic camera's ground footprint inside the grid bounds, widened by a dead zone.
 * The view centre and the camera's up and right axes are projected onto the y = 0 plane. A
 * rectangle aligned with those axes is fitted through the grid corners, then shrunk by half the
 * visible footprint to give the area where the view centre may lie. The camera transform is
 * shifted so the centre moves to the nearest point of that area, and each stage is drawn with
 * Debug lines.
 */
using Assets.Scripts.Client.Camera.SuperCamera;
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;

namespace SollaRix.Client.Camera
{

    public class CameraLimitsController
    {
        // in meters
        public float SensivityThresholdInMeters;

        protected GridController GridController
        {
            get { return GridController.Instance; }
        }

        protected CameraController CameraController
        {
            get { return CameraController.Instance; }
        }

        /// <summary>
        /// Set on each LimitCameraPosition call. They are false when the visible footprint is
        /// larger than the fitted rectangle along that axis, which pins the view centre to the grid
        /// centre on that axis.
        /// </summary>
        private bool _canMoveHorizontally;
        private bool _canMoveVertically;

        /// <summary>
        /// Uses the bounds of the GridController singleton; CameraController, CityBuilder and the
        /// movement controller call this after moving or resizing the camera.
        /// </summary>
        public void LimitCameraPosition()
        {
            LimitCameraPosition(GridController.Bounds);
        }

        public void LimitCameraPosition(Bounds gridBounds)
        {
            Transform cameraTransform = CameraController.Camera.transform;

            // Dead zone width in metres is tiles × tile X size: 2 tiles of 4 m give 8 m, so each
            // extent grows by 8 and the bounds grow by 16.
            float deadZoneMetresWidth = SingletonResourcesAsset<GameConst>.Instance.CameraDeadZoneInTiles * SingletonResourcesAsset<GameConst>.Instance.SizeTile.X;
            Vector3 distanceExpander = new Vector3(deadZoneMetresWidth, 0.0f, deadZoneMetresWidth);

            Bounds gridAbsoluteBounds = gridBounds;
            // This grows the bounds by the dead zone on x and z, because the bounds lie in xz.
            gridAbsoluteBounds.extents += distanceExpander;

            Vector3 gridBoundsMin = gridAbsoluteBounds.min;
            Vector3 gridBoundsMax = gridAbsoluteBounds.max;
            Vector3 gridBoundsCenter = gridAbsoluteBounds.center;

            // Corners in loop order (min, max-x/min-z, max, min-x/max-z). The edge pairings below
            // and DebugDrawRect rely on consecutive entries sharing an edge.
            Vector3[] gridBoundsPoints = {
                gridBoundsMin, 
                new Vector3(gridBoundsMax.x, gridBoundsCenter.y, gridBoundsMin.z),
                gridBoundsMax,
                new Vector3(gridBoundsMin.x, gridBoundsCenter.y, gridBoundsMax.z)   ,
            };

            DebugDrawRect(gridBoundsPoints, Color.green);

            /* Camera */
            CameraProjectionPoints cameraProjection = CalculateCameraProjection(cameraTransform);

            // ProjectedUp is shortened by the tilt. Dividing by its squared length here and later
            // multiplying by its length gives a ground half-height of OrthographicSize /
            // |ProjectedUp|. At a 45° pitch and size 10, sqrMagnitude is 0.5, screenHeight is 20
            // and the ground half-height is about 14.1; width works the same with the aspect.
            float screenHeight = CameraController.Camera.OrthographicSize / cameraProjection.ProjectedUp.sqrMagnitude;
            float screenWidth = CameraController.Camera.ActiveCamera.aspect * CameraController.Camera.OrthographicSize / cameraProjection.ProjectedRight.sqrMagnitude;

            Vector3[] cameraProjectionPoints = {
                cameraProjection.ProjectedCenter - cameraProjection.ProjectedRight * screenWidth - cameraProjection.ProjectedUp * screenHeight,
                cameraProjection.ProjectedCenter - cameraProjection.ProjectedRight * screenWidth + cameraProjection.ProjectedUp * screenHeight,
                cameraProjection.ProjectedCenter + cameraProjection.ProjectedRight * screenWidth + cameraProjection.ProjectedUp * screenHeight,
                cameraProjection.ProjectedCenter + cameraProjection.ProjectedRight * screenWidth - cameraProjection.ProjectedUp * screenHeight,
            };

            /* Map projection to which the camera center is projected */
            Debug.DrawLine(gridBoundsCenter, cameraProjection.ProjectedCenter, Color.yellow);
            DebugDrawRect(cameraProjectionPoints, Color.yellow);

            /* Camera overhead (camera projection extents on map)*/
            Vector3 moveUp = gridBoundsPoints[1] - gridBoundsPoints[0];
            Vector3 projectedRight = cameraProjection.ProjectedRight;

            // This picks which camera axis runs along the grid's first edge, so the rectangle
            // corners pair with the matching grid edges. Only the axis's line counts, so a right
            // axis and its mirror (both signs flipped) pick the same pairing.
            if (Vector3.Dot(Vector3.Cross(moveUp, projectedRight), Vector3.up) * Vector3.Dot(moveUp, projectedRight) > 0.0f)
            {
                // For a grid edge along +x the test reduces to -right.z × right.x. right = (0.71,
                // 0, -0.71) gives 0.5 and keeps ProjectedUp as moveUp. right = (0.71, 0, 0.71)
                // gives -0.5 and swaps the axes, and an axis-aligned right gives 0 and also swaps.
                moveUp = cameraProjection.ProjectedUp;
            }
            else
            {
                moveUp = cameraProjection.ProjectedRight;

                projectedRight = cameraProjection.ProjectedUp;
            }

            // Each corner joins a line along one camera axis through one grid corner with a line
            // along the other axis through the next corner. The four points form a camera-aligned
            // rectangle whose edges pass through the grid corners.
            Vector2 cameraBoundsRectP00 = IntersectLines(
                new Vector2(projectedRight.x, projectedRight.z),
                new Vector2(gridBoundsPoints[0].x, gridBoundsPoints[0].z),
                new Vector2(moveUp.x, moveUp.z),
                new Vector2(gridBoundsPoints[1].x, gridBoundsPoints[1].z)
            );
            Vector2 cameraBoundsRectP10 = IntersectLines(
                new Vector2(moveUp.x, moveUp.z),
                new Vector2(gridBoundsPoints[1].x, gridBoundsPoints[1].z),
                new Vector2(projectedRight.x, projectedRight.z),
                new Vector2(gridBoundsPoints[2].x, gridBoundsPoints[2].z)
            );
            Vector2 cameraBoundsRectP11 = IntersectLines(
                new Vector2(projectedRight.x, projectedRight.z),
                new Vector2(gridBoundsPoints[2].x, gridBoundsPoints[2].z),
                new Vector2(moveUp.x, moveUp.z),
                new Vector2(gridBoundsPoints[3].x, gridBoundsPoints[3].z)
            );
            Vector2 cameraBoundsRectP01 = IntersectLines(
                new Vector2(moveUp.x, moveUp.z),
                new Vector2(gridBoundsPoints[3].x, gridBoundsPoints[3].z),
                new Vector2(projectedRight.x, projectedRight.z),
                new Vector2(gridBoundsPoints[0].x, gridBoundsPoints[0].z)
            );

            Vector3[] intersectionPoints = {
                new Vector3(cameraBoundsRectP00.x, 0.0f, cameraBoundsRectP00.y),
                new Vector3(cameraBoundsRectP10.x, 0.0f, cameraBoundsRectP10.y),
                new Vector3(cameraBoundsRectP11.x, 0.0f, cameraBoundsRectP11.y),
                new Vector3(cameraBoundsRectP01.x, 0.0f, cameraBoundsRectP01.y),
            };

            DebugDrawRect(intersectionPoints, Color.magenta);

            float horizontalEdgeLength = (intersectionPoints[1] - intersectionPoints[0]).magnitude;
            float verticalEdgeLength = (intersectionPoints[3] - intersectionPoints[0]).magnitude;
            // How far the view centre may move from the grid centre: an edge of 100 and a ground
            // half-height of 14.1 leave 35.9. A negative result means the view is wider than the
            // rectangle on that axis, so below it is set to 0 and movement on that axis is turned
            // off.
            Vector2 limitedSize = new Vector2(
                horizontalEdgeLength / 2.0f - screenHeight * cameraProjection.ProjectedUp.magnitude,
                verticalEdgeLength / 2.0f - screenWidth * cameraProjection.ProjectedRight.magnitude
            );

            _canMoveHorizontally = true;
            _canMoveVertically = true;

            // x is the height and y is width as projected to cammera
            if (limitedSize.x < 0.0f)
            {
                limitedSize.x = 0.0f;
                _canMoveHorizontally = false;
            }

            if (limitedSize.y < 0.0f)
            {
                limitedSize.y = 0.0f;
                _canMoveVertically = false;
            }

            /* Desired camera side */
            Vector3 cameraUp = cameraProjection.ProjectedRight.normalized;
            Vector3 cameraRight = cameraProjection.ProjectedUp.normalized; ;

            // Rectangle centred on the grid centre inside which the projected view centre must
            // stay.
            Vector3[] cameraBoundPoints = {
                gridBoundsCenter - cameraRight * limitedSize.x - cameraUp * limitedSize.y,
                gridBoundsCenter - cameraRight * limitedSize.x + cameraUp * limitedSize.y,
                gridBoundsCenter + cameraRight * limitedSize.x + cameraUp * limitedSize.y,
                gridBoundsCenter + cameraRight * limitedSize.x - cameraUp * limitedSize.y,
            };

            DebugDrawRect(cameraBoundPoints, Color.red);

            /* Find nearest position on rect for camera */
            int screenBoundsWidth = Mathf.CeilToInt(verticalEdgeLength * cameraProjection.ProjectedRight.magnitude / (2.0f * CameraController.Camera.ActiveCamera.aspect));
            int screenBoundsHeight = Mathf.CeilToInt(horizontalEdgeLength * cameraProjection.ProjectedUp.magnitude / 2.0f);

            // Projects the view centre onto the two edges from p00 and clamps each fraction to
            // 0..1. The edges are perpendicular, so p00 + dot0·d0 + dot1·d1 is the nearest point
            // in the rectangle; a centre 30 along an edge of length 20 gives 1.5, clamped to 1. On
            // an axis that cannot move, the fraction stays 0 and the edge has zero length, so the
            // centre lands on the grid centre there.
            Vector3 p00 = cameraBoundPoints[0];
            Vector3 d0 = cameraBoundPoints[1] - p00;
            Vector3 d1 = cameraBoundPoints[3] - p00;
            Vector3 myCenter = cameraProjection.ProjectedCenter - p00;
            float dot0 = 0.0f;
            if (_canMoveVertically && d0.sqrMagnitude > 0.0f)
            {
                dot0 = Mathf.Clamp01(Vector3.Dot(myCenter, d0) / d0.sqrMagnitude);
            }
            float dot1 = 0.0f;
            if (_canMoveHorizontally && d1.sqrMagnitude > 0.0f)
            {
                dot1 = Mathf.Clamp01(Vector3.Dot(myCenter, d1) / d1.sqrMagnitude);
            }
            Vector3 cameraOffset = p00 + dot0 * d0 + dot1 * d1;

            // Translating the camera in x and z moves its projected view centre by the same
            // amount, so this places the view centre on the clamped point.
            cameraTransform.position -= (cameraProjection.ProjectedCenter - cameraOffset);
        }

        /// <summary>
        /// Solves the line equations dir.x·y − dir.y·x = a and = b by Cramer's rule, with t as the
        /// determinant. Direction (1, 0) through (0, 2) and direction (0, 1) through (3, 0) give a
        /// = 2, b = -3, t = 1 and the point (3, 2). Parallel directions make t 0, which
        /// CanIntersectLines tests with Mathf.Approximately.
        /// </summary>
        Vector2 IntersectLines(Vector2 dir1, Vector2 point1, Vector2 dir2, Vector2 point2)
        {
            var a = point1.y * dir1.x - point1.x * dir1.y;
            var b = point2.y * dir2.x - point2.x * dir2.y;

            var c = dir1.y;
            var d = dir2.y;

            var f = -dir1.x;
            var g = -dir2.x;

            var t = (c * g - f * d);

            return new Vector2()
            {
                x = (f * b - g * a) / t,
                y = (d * a - c * b) / t
            };
        }

        bool CanIntersectLines(Vector2 dir1, Vector2 point1, Vector2 dir2, Vector2 point2)
        {
            var c = dir1.y;
            var d = dir2.y;

            var f = -dir1.x;
            var g = -dir2.x;

            var t = (c * g - f * d);

            return !Mathf.Approximately(t, 0.0f);
        }

        /// <summary>
        /// Finds where the view ray meets the y = 0 plane: the position's x and z plus the
        /// horizontal part of forward, scaled by height / |forward.y|. A camera at (0, 10, 0)
        /// pitched 45° gives a scale of about 14.1 and a centre of (0, 0, 10). Up and right keep
        /// only their x and z, so their lengths carry the tilt. Forward needs a vertical part.
        /// </summary>
        public static CameraProjectionPoints CalculateCameraProjection(Transform cameraTransform)
        {
            Vector3 pos = cameraTransform.position;
            Vector3 up = cameraTransform.up;
            Vector3 right = cameraTransform.right;
            Vector3 forward = cameraTransform.forward;

            Vector3 cameraCoordsInWorldBasis = Vector3.Project(pos, Vector3.right) + Vector3.Project(pos, Vector3.forward);
            Vector3 upInWorldBasis = Vector3.Project(up, Vector3.right) + Vector3.Project(up, Vector3.forward);
            Vector3 rightInWorldBasis = Vector3.Project(right, Vector3.right) + Vector3.Project(right, Vector3.forward);
            Vector3 forwardInWorldBasis = Vector3.Project(forward, Vector3.right) + Vector3.Project(forward, Vector3.forward);

            float upScale = pos.y / Vector3.Project(forward, Vector3.up).magnitude;

            return new CameraProjectionPoints()
            {
                ProjectedCenter = cameraCoordsInWorldBasis + upScale * forwardInWorldBasis,
                ProjectedUp = upInWorldBasis,
                ProjectedRight = rightInWorldBasis
            };
        }

        /// <summary>
        /// Draws the closed loop points[0]→[1]→[2]→[3]→[0]; it needs at least four points and
        /// throws on null.
        /// </summary>
        public static void DebugDrawRect(Vector3[] points, Color color)
        {
            if (points == null)
            {
                throw new System.ArgumentNullException("points");
            }

            Debug.DrawLine(points[0], points[1], color);
            Debug.DrawLine(points[1], points[2], color);
            Debug.DrawLine(points[2], points[3], color);
            Debug.DrawLine(points[3], points[0], color);
        }

        /// <summary>
        /// ProjectedUp and ProjectedRight are not normalised; their lengths are the tilt factors
        /// used to size the footprint.
        /// </summary>
        public struct CameraProjectionPoints
        {
            public Vector3 ProjectedCenter;
            public Vector3 ProjectedUp;
            public Vector3 ProjectedRight;
        }
    }
}

using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.Controllers
{
    /// <summary>
    /// Maps screen touches onto the ground plane (y = 0) that the castle grid lies on. "Screen"
    /// distances are in pixels, "grid" distances in world units on the plane.
    /// </summary>
    public sealed class GridController
    {
        private static GridController _instance;

        private Plane _plane = new Plane(Vector3.up, Vector3.zero);

        private GridController()
        {
        }

        public static GridController Instance
        {
            get { return _instance ?? (_instance = new GridController()); }
        }

        /// <summary>
        /// The area the grid lines cover, flat on the ground plane.
        /// </summary>
        public Bounds Bounds
        {
            get
            {
                var generator = GridLinesMeshGenerator.Instance;
                var tileSize = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
                var size = generator != null ? generator.GridSize : IntVector2.Zero;
                var center = generator != null ? generator.GridCenter : Vector3.zero;
                return new Bounds(center, new Vector3(size.X * tileSize.X, 0f, size.Z * tileSize.Z));
            }
        }

        public Vector3 ProjectToGrid(Ray ray)
        {
            float distance;
            return ProjectToGrid(ray, out distance);
        }

        /// <summary>
        /// The point where the ray meets the ground plane and its distance along the ray. A ray
        /// that runs away from the plane gives the point at its own origin level.
        /// </summary>
        public Vector3 ProjectToGrid(Ray ray, out float distance)
        {
            if (!_plane.Raycast(ray, out distance))
            {
                distance = 0f;
                var origin = ray.origin;
                origin.y = 0f;
                return origin;
            }
            return ray.GetPoint(distance);
        }

        /// <summary>
        /// The ground point the transform looks at.
        /// </summary>
        public Vector3 ProjectToGrid(Transform transform)
        {
            return ProjectToGrid(new Ray(transform.position, transform.forward));
        }

        public float GetDistanceBetweenScreenPoints(Vector2 first, Vector2 second, UnityEngine.Camera camera)
        {
            return (first - second).magnitude;
        }

        public Vector3 GetCenterPointBetweenScreenPoints(Vector2 first, Vector2 second, UnityEngine.Camera camera)
        {
            return ProjectToGrid(camera.ScreenPointToRay((first + second) / 2f));
        }

        /// <summary>
        /// The ground point under the middle of the touches, with the spread of the first two
        /// touches on screen.
        /// </summary>
        public Vector3 GetCenterPointAndDistanceBetweenScreenPoints(Vector2[] points, UnityEngine.Camera camera, out float distance)
        {
            distance = points.Length > 1 ? (points[0] - points[1]).magnitude : 0f;
            var center = Vector2.zero;
            for (int i = 0, count = points.Length; i < count; i++)
            {
                center += points[i];
            }
            if (points.Length > 0)
            {
                center /= points.Length;
            }
            return ProjectToGrid(camera.ScreenPointToRay(center));
        }

        /// <summary>
        /// Projects both touches onto the ground and returns their distance there; center is the
        /// ground point between them.
        /// </summary>
        public float GetDistanceAndCenterPointBetweenGridPoints(Vector2 first, Vector2 second, UnityEngine.Camera camera, out Vector3 center)
        {
            var firstOnGrid = ProjectToGrid(camera.ScreenPointToRay(first));
            var secondOnGrid = ProjectToGrid(camera.ScreenPointToRay(second));
            center = (firstOnGrid + secondOnGrid) / 2f;
            return Vector3.Distance(firstOnGrid, secondOnGrid);
        }

        public float GetDistanceAndCenterPointBetweenGridPoints(Vector2[] points, UnityEngine.Camera camera, out Vector3 center)
        {
            if (points.Length < 2)
            {
                center = points.Length == 1 ? ProjectToGrid(camera.ScreenPointToRay(points[0])) : Vector3.zero;
                return 0f;
            }
            return GetDistanceAndCenterPointBetweenGridPoints(points[0], points[1], camera, out center);
        }
    }
}

/*
 * Base for touch-driven camera movement. Subclasses get callbacks for one-finger and multi-finger
 * start, move and release, plus a two-finger release. They reach the grid and camera controllers
 * through accessors that read the singletons on each use. CityBuilder.Activate sets
 * LimitsCameraPosition, and subclasses read it.
 */
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;

namespace SollaRix.Client.Camera
{
    public abstract class MovementControllerBase
    {
        // in meters
        public float SensivityThresholdInMeters;

        protected GridController GridController
        {
            get { return SollaRix.Client.CityBuilder.Controllers.GridController.Instance; }
        }

        protected CameraController CameraController
        {
            get { return SollaRix.Client.Camera.CameraController.Instance; }
        }

        // should The CameraController respect the grid limits
        public bool LimitsCameraPosition { get; set; }

        public abstract void OnSingleTouchStart(Vector2 touchPosition);
        public abstract void OnSingleTouchDown(Vector2 touchPosition, bool moveCamera);
        public abstract void OnSingleTouchUp(Vector2 touchPosition);

        public abstract void OnMultiTouchStart(Vector2[] touchPositions);
        public abstract void OnMultiTouchDown(Vector2[] touchPositions);
        public abstract void OnMultiTouchUp(Vector2[] touchPositions);

        public abstract void OnTouchUp2Fingers();
    }
}

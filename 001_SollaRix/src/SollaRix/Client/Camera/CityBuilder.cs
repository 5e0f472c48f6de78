/*
 * A serializable camera mode for the grid view. Init stores the SuperCamera and its transform, and
 * Update re-applies the controller's SuperCamera.Rotation each frame. The movement and limits
 * helpers are created on first use unless a replacement is assigned, Activate turns on position
 * limiting, and restoring re-applies the grid limits.
 */
using Assets.Scripts.Client.Camera;
using Assets.Scripts.Client.Camera.SuperCamera;
using SollaRix.Services;
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;

namespace SollaRix.Client.Camera
{
    /// <summary>
    /// Orthographic camera preset and movement over grid class
    /// </summary>
    [System.Serializable]
    public sealed class CityBuilder : ICameraMode, IStateBase
    {
        /// <summary>
        /// Set by Init and read by Update, so Init must run first, which CameraController.Awake
        /// does.
        /// </summary>
        private Transform CamTransform;

        internal SuperCamera SuperCamera;

        private MovementControllerBase movementController;
        public MovementControllerBase MovementController
        {
            get
            {
                // Creates an OrthographicMovementController the first time it is read. The setter
                // can replace it, and after a null is set the next read creates a new one.
                if (movementController == null)
                {
                    movementController = new OrthographicMovementController();
                }
                return movementController;
            }
            set { movementController = value; }
        }

        private CameraLimitsController cameraLimitsController;
        public CameraLimitsController CameraLimitsController
        {
            get
            {
                return cameraLimitsController ?? (cameraLimitsController = new CameraLimitsController());
            }
            set { cameraLimitsController = value; }
        }

        public void Init(SuperCamera superCamera)
        {
            SuperCamera = superCamera;
            CamTransform = superCamera.transform;
        }

        public void Activate()
        {
            MovementController.LimitsCameraPosition = true;
            ShiftToCenter();
        }

        public void Update()
        {
            CamTransform.rotation = Quaternion.Euler(CameraController.Instance.SuperCamera.Rotation);
        }

        public void Deactivate()
        {

        }

        internal void SaveCameraOverGrid()
        {
        }

        internal void RestoreCameraOverGrid()
        {
            CameraLimitsController.LimitCameraPosition();
        }

        public void ShiftToCenter()
        {

        }

        public void CenterOverGrid(IntVector2 gridSize)
        {

        }
    }
}

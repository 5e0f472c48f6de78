/*
 * Third-person camera mode that moves the camera transform with a target each frame: it follows
 * the target's position, optionally ignoring its height, eases toward the target's rotation, then
 * offsets by Displacement and tilts by AddRot. Init must supply the camera transform, and Target
 * must be set before Activate, which seeds the eased rotation.
 */
using System;
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;
using Assets.Scripts.Client.Camera.SuperCamera;
using Camera = UnityEngine.Camera;

namespace SollaRix.Client.Camera
{
    [Serializable]
    public sealed class ThirdPerson : global::Assets.Scripts.Client.Camera.ICameraMode,
                                      IStateBase
    {
        public ThirdPersonCameraSettings Camera;
        
        /// <summary>
        /// Slerp fraction per second: at 60 frames per second and 0.5, each frame closes about 0.8%
        /// of the remaining angle, so larger values follow the target faster.
        /// </summary>
        public float           DampFactor = .5f;
        
        public Quaternion AddRot;
        public Vector3    Displacement;
        
        [HideInInspector]
        public Transform       Target;
        public bool            CamJump;
        
        public Transform CamTransform;
        public SuperCamera SuperCamera;

        private Quaternion _rotation;

        private MovementControllerBase movementController;
        /// <summary>
        /// Built as a PerspectiveMovementController on first read when none was assigned.
        /// </summary>
        public MovementControllerBase MovementController
        {
            get
            {
                if (movementController == null)
                {
                    movementController = new PerspectiveMovementController();
                }

                return movementController;
            }
            set
            {
                movementController = value;
            }
        }

        private CameraLimitsController cameraLimitsController;
        public CameraLimitsController CameraLimitsController
        {
            get
            {
                return cameraLimitsController ?? (cameraLimitsController = new CameraLimitsController());
            }
            set
            {
                cameraLimitsController = value;
            }
        }
        
        public void Init(SuperCamera superCamera)
        {
            CamTransform = superCamera.transform;
        }

        public void Activate()
        {
            _rotation = Target.transform.rotation;
            MovementController.LimitsCameraPosition = true;
        }

        public void Update()
        {
            if (Target == null || Target.gameObject == null) return;

            _rotation = UnityEngine.Quaternion.Slerp(_rotation, Target.transform.rotation, Time.deltaTime * DampFactor);
            var delta = Target.transform.position;

            // With CamJump off the target's height is dropped, so the camera's height comes only
            // from the rotated Displacement above y = 0.
            if (!CamJump) { delta.y = 0; }

            CamTransform.position = delta + _rotation*Displacement;
            CamTransform.rotation = _rotation*AddRot;
        }

        public void Deactivate()
        {
        }
    }
}

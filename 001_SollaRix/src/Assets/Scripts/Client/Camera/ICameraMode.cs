/*
 * Contract for a camera mode that holds a movement controller and a limits controller, both
 * settable, and is set up through Init with the SuperCamera it works with.
 */
using Assets.Scripts.Client.Camera.SuperCamera;
using SollaRix.Client.Camera;

namespace Assets.Scripts.Client.Camera
{
    public interface ICameraMode
    {
        MovementControllerBase MovementController { get; set; }
        CameraLimitsController CameraLimitsController { get; set; }

        void Init(SuperCamera.SuperCamera superCamera);
    }
}

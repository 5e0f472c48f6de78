/*
 * Camera state that carries its third-person settings for a controller.
 */
namespace SollaRix.Client.Camera
{
    public class ThirdPersonCamera : IStateBase, IStateWithSettings<ThirdPersonCameraStateSettings>
    {
        public ThirdPersonCameraStateSettings StateSettings { get; set; }
    }
}

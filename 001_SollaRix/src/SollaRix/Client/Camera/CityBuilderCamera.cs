/*
 * Camera state that carries its city-builder settings for a controller.
 */
namespace SollaRix.Client.Camera
{
    public class CityBuilderCamera : IStateBase, IStateWithSettings<CityBuilderCameraStateSettings>
    {
        public CityBuilderCameraStateSettings StateSettings { get; set; }
    }
}

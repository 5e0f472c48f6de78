namespace SollaRix.Client.Camera
{
    /// <summary>
    /// A state of the camera state machine (StateControllerBase). The camera modes (CityBuilder,
    /// ThirdPerson) implement all three steps; the marker states (CityBuilderCamera,
    /// ThirdPersonCamera) carry only their settings and keep the empty defaults here.
    /// </summary>
    public interface IStateBase
    {
        /// <summary>
        /// Called when the state becomes the active one, after the previous one was deactivated.
        /// </summary>
        void Activate()
        {
        }

        void Update()
        {
        }

        void Deactivate()
        {
        }
    }
}

using System;

namespace SollaRix.Client.Camera
{
    /// <summary>
    /// Settings of the third-person camera state. The mode itself is configured through
    /// ThirdPersonCameraSettings, so nothing is read from here yet.
    /// </summary>
    [Serializable]
    public sealed class ThirdPersonCameraStateSettings
    {
    }
}

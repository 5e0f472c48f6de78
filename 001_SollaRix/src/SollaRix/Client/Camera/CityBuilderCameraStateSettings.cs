using System;

namespace SollaRix.Client.Camera
{
    /// <summary>
    /// Settings of the city-builder camera state. The mode itself is configured through
    /// CityBuilderPreset, so nothing is read from here yet.
    /// </summary>
    [Serializable]
    public sealed class CityBuilderCameraStateSettings
    {
    }
}

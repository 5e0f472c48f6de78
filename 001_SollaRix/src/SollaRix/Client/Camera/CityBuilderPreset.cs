/*
 * Serializable camera preset: name, field of view limited to 1–179 in the Inspector, projection
 * kind, clip planes, height range and Euler rotation, with defaults.
 */
using UnityEngine;

namespace SollaRix.Client.Camera
{

    [System.Serializable]
    public sealed class CityBuilderPreset
    {
        public string Name;

        [Range(1.0f, 179.0f)]
        public float FieldOfView;

        public bool IsOrthographic;

        public float NearClippingPlane = 0.3f;
        public float FarClippingPlane = 500.0f;

        public float MaxHeight = 75.0f;
        public float MinHeight = 5.0f;

        public Vector3 Rotation = Vector3.zero;
    }
}

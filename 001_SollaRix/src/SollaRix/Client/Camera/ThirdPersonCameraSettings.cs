/*
 * Inspector values for the third-person camera's clipping distances and a field of view kept
 * within 1 to 179.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Camera
{
    [Serializable]
    public sealed class ThirdPersonCameraSettings
    {
        public float NearCliipingPlane = 0.3f;
        public float FarClippingPlane = 5000;
        [Range(1, 179)]
        public float FieldOfView = 45;

    }
}

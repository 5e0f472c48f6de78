using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    /// <summary>
    /// Tint and desaturation used by the stupefy gas effect. The character's material is assigned
    /// by EffectSettings.
    /// </summary>
    [Serializable]
    public sealed class StupefyGasEffectSettings
    {
        [HideInInspector]
        public Material Material;

        public float Desaturate;

        public Color Color = Color.green;
    }
}

/*
 * Holds only the character material that EffectSettings.Initialize assigns.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class InflationEffectSettings
    {
        [HideInInspector]
        public Material Material;
    }
}

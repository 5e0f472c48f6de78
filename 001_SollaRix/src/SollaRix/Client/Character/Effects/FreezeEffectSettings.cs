/*
 * Holds freeze tint settings: the character material assigned by EffectSettings.Initialize, a
 * desaturation amount, and a color that defaults to blue.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class FreezeEffectSettings
    {
        [HideInInspector]
        public Material Material;

        public float Desaturate;

        public Color Color = Color.blue;
    }
}

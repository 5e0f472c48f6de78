/*
 * Groups the per-character effect settings edited in the inspector and sets them all up in one
 * call. Inflation, StupefyGas and Freeze only receive the material read from the controller's
 * renderer; the others build their own objects. Burning runs before Electroshock, so when both
 * succeed, Burning's appended material sits ahead of Electroshock's on the character mesh.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Character.Effects
{
    [Serializable]
    public sealed class EffectSettings
    {
        public BurningEffectSettings Burning;

        public InflationEffectSettings Inflation;

        public StupefyGasEffectSettings StupefyGas;

        public FreezeEffectSettings Freeze;

        public FootprintEffectSettings Footprint;

        public StunEffectSettings Stun;

        public StunHitEffectSettings StunHit;

        public ElectroshockEffectSettings Electroshock;

        public AccelerationEffectSettings AccelerationEffect;

        public RoarWaveEffectSettings RoarWave;

        public FireExtinguishEffectSettings FireExtinguish;

        public void Initialize(UnitController unitController)
        {
            Inflation.Material = unitController.Renderer.material;
            StupefyGas.Material = unitController.Renderer.material;
            Freeze.Material = unitController.Renderer.material;
            Burning.Initialize(unitController);
            Footprint.Initialize();
            Stun.Initialize(unitController);
            StunHit.Initialize(unitController);
            Electroshock.Initialize(unitController);
            AccelerationEffect.Initialize(unitController);
            RoarWave.Initialize(unitController);
            FireExtinguish.Initialize(unitController);
        }
    }
}

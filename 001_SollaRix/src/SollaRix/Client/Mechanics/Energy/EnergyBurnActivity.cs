/*
 * Drains an energy value each frame at a settable burn speed and raises RunOutOfEnergy when it
 * reaches zero or below. The constructor starts the speed at the minimum, which SetMinBurnSpeed
 * restores.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Energy
{
    public sealed class EnergyBurnActivity : IGameLogicActivity, IEnergyBurnActivity
    {
        public EnergyBurnActivity(float energy, float maxEnergy, float minEnergyBurnSpeed)
        {
            Energy = energy;
            MaxEnergy = maxEnergy;
            MinEnergyBurnSpeed = minEnergyBurnSpeed;

            SetMinBurnSpeed();
        }

        public event Action RunOutOfEnergy;

        void IGameLogicActivity.Start()
        { }

        void IGameLogicActivity.Update()
        {
            // Draining stops at zero, so the event does not repeat until Energy is set above zero
            // again.
            if (this.Energy <= 0)
            {
                return;
            }

            // Scaled by frame time, e.g. speed 2 over a 0.5 s frame removes 1; energy can end
            // below zero.
            var deltaEnergy = Time.deltaTime * EnergyBurnSpeed;
            Energy = Energy - deltaEnergy;

            if (Energy <= 0)
            {
                DelegatesExtensions.SafeInvoke(RunOutOfEnergy);
            }
        }

        void IGameLogicActivity.Stop()
        { }

        void IGameLogicActivity.Destroy()
        { }

        public float Energy { get; set; }
        
        public float EnergyBurnSpeed { get; set; }

        public float MaxEnergy { get; private set; }

        public float MinEnergyBurnSpeed { get; private set; }

        public void SetMinBurnSpeed()
        {
            EnergyBurnSpeed = MinEnergyBurnSpeed;
        }
    }
}

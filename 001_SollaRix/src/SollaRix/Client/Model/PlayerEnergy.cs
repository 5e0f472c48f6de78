/*
 * Reports the player's energy against the town hall's maximum and prices missing energy in
 * crystals. The price is based on how long regeneration would take at the town hall's restore
 * speed. Restore charges for the whole shortfall. It fills energy to capacity, refreshes the
 * player bill and reports the restore and its cost to the raid network logic. It also sends a
 * crystals-spent statistics event. Nothing happens when energy is already full.
 */
using System;
using System.Collections.Generic;


using SollaRix.Client.Analytics;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Gems;

namespace SollaRix.Client.Model
{
    public sealed class PlayerEnergy : IPlayerEnergy
    {
        private readonly PlayerIdentityScenario playerIdentity = PlayerIdentityScenario.Instance;
        private readonly BuildingProcessScenario buildingProcess = BuildingProcessScenario.Instance;

        public PlayerEnergy()
        {

        }

        int IPlayerEnergy.ConvertToCrystals(float amount)
        {
            return ConvertToCrystals(amount);
        }

        float IPlayerEnergy.Amount { get { return Amount; } }

        float IPlayerEnergy.Capacity { get { return Capacity; } }

        void IPlayerEnergy.Restore()
        {
            // GetLack never returns less than zero, so Restore does nothing when energy is at or
            // above capacity.
            float deltaEnergy = this.GetLack();

            if (deltaEnergy > 0.0f)
            {
                int gems = ConvertToCrystals(deltaEnergy);

                // The local amount is set to capacity before the bill update and network call.
                Amount = Capacity;
                playerIdentity.UpdatePlayerBill();
                NetworkLogic.Instance.Raid.InstantRestoreEnergy(deltaEnergy, gems);

                var data = new Dictionary<string, string>()
                    {
						{ "Item", "Fill_Energy" },
						{ "Cost", gems.ToString()},
						{ "Amount", deltaEnergy.ToString("F0")},
						{ "Player_Level", playerIdentity.Player.CurrentLevel.ToString()},
						{ "TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString()},
					};
				Statistics.Instance.SendEvent(StatisticsEvents.Crystals_spend, data);
            }
        }

        private float Amount
        {
            get { return playerIdentity.Player.Energy; }
            set { playerIdentity.Player.Energy = value; }
        }

        private float Capacity
        {
            // Capacity is read on each access, so it follows the current town hall.
            get { return buildingProcess.GetTownHallCatalogItemContainer().MaxEnergy; }
        }

        private int ConvertToCrystals(float amount)
        {
            var th = buildingProcess.GetTownHallCatalogItemContainer();
            // The regeneration time is the energy divided by the per-second restore speed. For
            // example, 30 energy at 0.5 per second is 60 seconds.
            var time = TimeSpan.FromSeconds(amount / th.EnergyRestoreSpeed);

            // Zero or negative time costs zero crystals.
            return time.Ticks <= 0
                ? 0
                : GemsMath.ConvertToGems(time, ReferenceDataScenario.Instance.GemsTimePriceLevels);
        }
    }

    public static class PlayerEnergyExtensions
    {
        public static float GetLack(this IPlayerEnergy playerEnergy)
        {
            // The shortfall is clamped to the range from zero to capacity. With capacity 100,
            // amount 40 gives 60, and amount 120 gives 0.
            return UnityEngine.Mathf.Clamp(
                playerEnergy.Capacity - playerEnergy.Amount,
                0,
                playerEnergy.Capacity);
        }
    }
}

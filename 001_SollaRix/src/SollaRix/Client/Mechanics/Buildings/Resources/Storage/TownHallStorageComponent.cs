/*
 * Town hall storage that takes its capacity from the player's profile instead of the catalog, and
 * its amount from the buildings manager's town hall totals. It chooses gold or mana by
 * ResourceType, which it does not set itself. It repeats this on every player update and whenever
 * the storage manager asks for actual state.
 */
using SollaRix.Client.GameMap;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Storage
{
    public sealed class TownHallStorageComponent: ResourceStorageBuildingComponent
    {
        protected override void Start()
        {
            base.Start();
            // Subscribed after base.Start, which may already have loaded data through Manage; the
            // handler is removed again in OnDestroy.
            PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
        }

        /// <summary>
        /// update player data based on player profile info or on town hall update
        /// </summary>
        /// <param name="player"></param>
        private void OnPlayerUpdate(PlayerContainer player)
        {
            switch ((ResourceTypes)ResourceType)
            {
                case ResourceTypes.Gold:
                    ResourceCapacity = player.TowerHouseGoldCapacity;
                    ResourceAmount = BuildingsManager.Instance.TownHallGold;
                    break;
                case ResourceTypes.Mana:
                    ResourceCapacity = player.TowerHouseManaCapacity;
                    ResourceAmount = BuildingsManager.Instance.TownHallMana;
                    break;
                default:
                    // Other resource types are only logged; capacity and amount stay as they were.
                    Debug.LogError("Unhandled ResourceTypes." + (ResourceTypes)ResourceType);
                    break;
            }
        }

        protected override void LoadReferenceData()
        {
            var player = PlayerIdentityScenario.Instance.Player;
            OnPlayerUpdate(player);
        }

        public override void LoadActualState()
        {
            LoadReferenceData();
        }
    }
}

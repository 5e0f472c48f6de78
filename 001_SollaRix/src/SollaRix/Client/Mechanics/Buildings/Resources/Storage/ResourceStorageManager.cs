/*
 * Keeps the list of resource storage buildings and refreshes their amounts. Storages join through
 * Manage, which is called by the building base class on Start or when an edit adds a new object,
 * and they leave through Remove from their own OnDestroy. Start subscribes to player, edit,
 * map-load and buildings-data events, and each of these reloads every storage's actual state; Stop
 * unsubscribes and empties the list. Harvest moves a producer's resources into the player's
 * totals, up to the free capacity, and then informs the server.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Model;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums;
using Assets.Scripts.Client.Mechanics;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Storage
{
    public sealed class ResourceStorageManager : IGameLogicActivity
    {
        public readonly List<ResourceStorageBuildingComponent> Storages = new List<ResourceStorageBuildingComponent>();
        /// <summary>
        /// Captured once when the singleton is built, so it keeps this reference until Destroy and
        /// re-creation.
        /// </summary>
        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        public event Action<IEnumerable<ResourceStorageBuildingComponent>> StoragesUpdated;

        private ResourceStorageManager() {}
        /// <summary>
        /// Created eagerly. After Destroy sets it to null, Instance builds a fresh one on next
        /// access, and that instance needs Start again before its event subscriptions exist.
        /// </summary>
        private static ResourceStorageManager _instance = new ResourceStorageManager();

        void IGameLogicActivity.Start()
        {
            PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;
            EditController.Instance.ProcessEditAction += OnProcessEditAction;
            EditController.Instance.Deactivated += EditOnDeactivated;
            CityBuilder.CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            BuildingsManager.Instance.DataUpdated += OnBuildingsDataUpdated;
        }

        void IGameLogicActivity.Update() { }

        void IGameLogicActivity.Stop()
        {
            Storages.Clear();
            PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
            EditController.Instance.ProcessEditAction -= OnProcessEditAction;
            EditController.Instance.Deactivated -= EditOnDeactivated;
            CityBuilder.CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            BuildingsManager.Instance.DataUpdated -= OnBuildingsDataUpdated;
        }

        void IGameLogicActivity.Destroy() { _instance = null; }

        public static ResourceStorageManager Instance
        {
            get { return _instance ?? (_instance = new ResourceStorageManager()); }
        }

        /// <summary>
        /// place building to list
        /// </summary>
        public void Manage(ResourceStorageBuildingComponent storage)
        {
            if(storage == null)
            {
                UnityEngine.Debug.LogError("Manage null storage");
                return;
            }

            if (!Storages.Contains(storage))
            {
                Storages.Add(storage);
                // Listeners receive the whole list, not just the added storage; a storage that is
                // already listed raises nothing.
                StoragesUpdated.SafeInvoke(Storages);
            }
        }

        public void Remove(ResourceStorageBuildingComponent storage)
        {
            if (storage != null)
            {
                // No event is raised on removal.
                Storages.Remove(storage);
            }
        }

        public void Clear()
        {
            // Works from the end of the list. A destroyed Unity object compares equal to null, and
            // Remove ignores null, so such entries are dropped by index instead, which lets the
            // loop end.
            while (Storages.Count > 0)
            {
                var building = Storages[Storages.Count - 1];
                if (building != null)
                {
                    Remove(building);
                }
                else
                {
                    Storages.RemoveAt(Storages.Count - 1);
                }
            }
        }

        public int Harvest(ResourceProductionBuildingComponent producer)
        {
            // get amount collect from producer
            int amount = resources.GetFreeCapacity((ResourceTypes) producer.ResourceType);
            // Takes the smaller of the player's free capacity and the producer's amount: with free
            // 150 and 200 in the producer, 150 is harvested.
            amount = amount >= producer.ResourceAmount?
                producer.ResourceAmount
                : amount;

            // When the player has no room or the producer is empty, nothing is harvested,
            // recalculated or sent.
            if (amount <= 0)
            {
                return 0;
            }

            // harvest amount
            producer.Harvest(amount);

            // add to player resources
            if(resources != null)
            {
                resources.Add((ResourceTypes)producer.ResourceType, amount);
            }

            // Order after draining the producer: add to the player totals, call UpdatePlayerBill,
            // recompute production engagement on the player map, then tell the server using the
            // producer's server and tile ids.
            PlayerIdentityScenario.Instance.UpdatePlayerBill();

            // recalculate producer activity
            ResourceProductionManager.Instance.EngageCells(
                SollaRix.Client.GameMap.MapLoaders.PlayerCastle.PlayerMapLoader.Instance.MapContainer,
                false, false, -1);

            // notify server
            NetworkLogic.Instance.Buildings.HarvestMine(producer.ServerId, producer.ClientId);
            
            return amount;
        }
        
        private void LoadActualState()
        {
            foreach (ResourceStorageBuildingComponent building in Storages)
            {
                building.LoadActualState();
            }
        }

        #region Event handlers
        private void OnBuildingsDataUpdated()
        {
            LoadActualState();
            // Only building data updates also notify StoragesUpdated listeners; the other handlers
            // just reload amounts.
            StoragesUpdated.SafeInvoke(Storages);
        }

        private void EditOnDeactivated(EditController editController, bool b)
        {
            LoadActualState();
        }

        private void OnProcessEditAction(EditActionBase editActionBase)
        {
            var newObject = editActionBase as NewObject;
            if (newObject == null) return;

            // The storage component may sit on the tile object itself or on one of its children.
            var building = newObject.TileComponent.GetComponent<ResourceStorageBuildingComponent>()
                           ??
                           newObject.TileComponent.GetComponentInChildren<ResourceStorageBuildingComponent>();
            if (building != null)
            {
                // Manage ignores storages that are already listed, so repeated edit actions do not
                // duplicate entries.
                Manage(building);

                // recalculate players resources
                LoadActualState();
            }
        }

        private void OnPlayerUpdate(Services.Containers.Credentials.PlayerContainer playerContainer)
        {
            if (playerContainer == null)
            {
                UnityEngine.Debug.LogError("playerContainer is null");
                return;
            }

            // load actual data on player data update
            LoadActualState();
        }

        private void OnPlayerMapLoadComplete()
        {
            LoadActualState();
        }
        #endregion
    }
}

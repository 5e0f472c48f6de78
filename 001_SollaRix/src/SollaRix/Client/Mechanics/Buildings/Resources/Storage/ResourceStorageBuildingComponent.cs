/*
 * Storage building component. It loads its type, capacity and server id from the catalog entry for
 * its tile and reads its current amount from the buildings manager's state for its tile id. Every
 * frame it shows one of its CapacityGameObjects to show how full it is. It unregisters from the
 * storage manager when destroyed.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Storage
{
    public class ResourceStorageBuildingComponent : ResourceBuildingComponent
    {
        public int ServerId;// server database Id
        public int ClientId { get { return TileComponent.Id; } }// map index, tile id

        public GameObject[] CapacityGameObjects;

        protected override void LoadReferenceData()
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
            // With no catalog entry, the type, capacity and server id keep their previous values.
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.Type);
                return;
            }

            ServerId = catalogItem.TowerBuildingId;
            ResourceType = (int)catalogItem.ResourceType;
            ResourceCapacity = catalogItem.ResourceCapacity;
        }

        public override void LoadActualState()
        {
            var built = BuildingsManager.Instance.GetState(ClientId);
            // If the buildings manager holds no state for this tile, the amount is left unchanged.
            if (built != null)
            {
                ResourceAmount = built.Amount;
            }
        }

        private void Update()
        {
            if (CapacityGameObjects == null || CapacityGameObjects.Length <= 0)
            {
                return;
            }

            // An empty storage hides every fill object.
            if (ResourceAmount <= 0)
            {
                for (int i = 0, count = CapacityGameObjects.Length; i < count; i++)
                {
                    GameObject go = CapacityGameObjects[i];
                    go.SetActive(false);
                }
            }
            else if (ResourceAmount == ResourceCapacity)
            {
                // When the amount is exactly at capacity, only the last object is shown.
                if (CapacityGameObjects.Length <= 0)
                {
                    return;
                }
                // empty all
                for (int i = 0, count = CapacityGameObjects.Length - 1; i < count; i++)
                {
                    GameObject go = CapacityGameObjects[i];
                    go.SetActive(false);
                }
                // active last one
                CapacityGameObjects[CapacityGameObjects.Length - 1].SetActive(true);
            }
            else
            {
                // Capacity is split into equal bands, one per object. Example: capacity 100 with 4
                // objects gives bands of 25, so amount 60 selects index 2, and amount 120 would
                // give 4, which is clamped to the last index. When capacity is smaller than the
                // object count the band is 0, the last object is shown and no division by zero
                // happens.
                int levelCapacity = ResourceCapacity / CapacityGameObjects.Length;
                int level = levelCapacity > 0 ? ResourceAmount / levelCapacity : CapacityGameObjects.Length - 1;

                if (level >= CapacityGameObjects.Length)
                {
                    level = CapacityGameObjects.Length - 1;
                }

                for (int i = 0, count = CapacityGameObjects.Length; i < count; i++)
                {
                    var go = CapacityGameObjects[i];
                    go.SetActive(i == level);
                }
            }
        }
        
        protected virtual void OnDestroy()
        {
            ResourceStorageManager.Instance.Remove(this);
        }
    }
}

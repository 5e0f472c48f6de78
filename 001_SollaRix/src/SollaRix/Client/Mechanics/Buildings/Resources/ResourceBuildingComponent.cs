/*
 * Shared base for resource building components: it holds type, capacity and amount fields, looks
 * up tile components on demand and gives fullness helpers. On Unity Start it finds its
 * TileComponent (on itself or its parent) and its TileGridLayout, then passes itself to Manage.
 * Manage loads reference data on the player castle screen and registers storages and producers
 * with their managers, skipping sacks. Subclasses supply LoadReferenceData for catalog data and
 * LoadActualState for current amounts.
 */
using System;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Buildings.Resources.Storage;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources
{
    public abstract class ResourceBuildingComponent : MonoBehaviour
    {
        private TileComponent _tileComponent;
        private TileGridLayout _tileGridLayout;
        public int ResourceType;
        public int ResourceCapacity;
        public int ResourceAmount;

        protected abstract void LoadReferenceData();
        public abstract void LoadActualState();

        public TileComponent TileComponent
        {
            // Looks only on this object; after Start the field may instead hold the parent's
            // TileComponent, and this getter then keeps returning that one.
            get { return _tileComponent ?? (_tileComponent = GetComponent<TileComponent>()); }
        }

        public TileGridLayout TileGridLayout
        {
            get { return _tileGridLayout ?? (_tileGridLayout = GetComponent<TileGridLayout>()); }
        }
        
        public bool IsFull
        {
            // An amount at or over capacity counts as full; with a sack's int.MaxValue capacity
            // the amount would have to reach int.MaxValue.
            get { return ResourceAmount >= ResourceCapacity; }
        }

        public int FreeCapacity
        {
            // Goes negative when the amount exceeds capacity: capacity 100 with amount 120 gives
            // -20.
            get { return ResourceCapacity - ResourceAmount; }
        }

        public static void ClearManagers()
        {
            // Empties the manager lists directly, so ResourceStorageManager's StoragesUpdated
            // event is not raised.
            ResourceStorageManager.Instance.Storages.Clear();
            ResourceProductionManager.Instance.Producers.Clear();
        }

        public static int ResourceAmountComparison(ResourceBuildingComponent b1, ResourceBuildingComponent b2)
        {
            // Sorts ascending by amount; the signature fits the Comparison delegate used by
            // List.Sort.
            return b1.ResourceAmount.CompareTo(b2.ResourceAmount);
        }

        private static void Manage(ResourceBuildingComponent building)
        {
            // Reference data is loaded only while the player castle screen is shown; on other
            // screens the fields keep their current values.
            if (GameLogic.Instance.GameScreen == SollaRix.Services.Screen.PlayerСastle)
            {
                building.LoadReferenceData();
            }

            if (building is ResourceSackComponent)// bypass for resource sacks
            {
                return;
            }
            
            var storage = building as ResourceStorageBuildingComponent;
            if (storage != null)
            {
                if (!ResourceStorageManager.Instance.Storages.Contains(storage))
                {
                    ResourceStorageManager.Instance.Manage(storage);
                }
                return;
            }

            var producer = building as ResourceProductionBuildingComponent;
            if (producer != null)
            {
                if (!ResourceProductionManager.Instance.Producers.Contains(producer))
                {
                    ResourceProductionManager.Instance.Manage(producer);
                }
                return;
            }

            // Any other subclass that reaches Manage throws, so a new resource building type needs
            // its own branch here.
            throw new NotImplementedException(building.GetType().ToString());
        }

        protected virtual void Start()
        {
            _tileComponent = GetComponent<TileComponent>();
            _tileGridLayout = GetComponent<TileGridLayout>();

            if (_tileComponent == null)
            {
                // Falls back to the parent's TileComponent; if neither object has one, the
                // component logs an error and is never registered.
                _tileComponent = transform.parent.GetComponent<TileComponent>();
                if (_tileComponent == null)
                {
                    Debug.LogError("TileComponent is null", this);
                    return;
                }
            }

            if (_tileGridLayout == null)
            {
                Debug.LogError("TileGridLayout is null", this);
                return;
            }

            Manage(this);
        }
    }
}

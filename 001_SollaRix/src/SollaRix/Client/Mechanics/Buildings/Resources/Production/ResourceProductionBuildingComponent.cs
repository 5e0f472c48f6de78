using System;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Boost;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    /// <summary>
    /// A mine: it produces ResourceProductionRate units of its resource per hour (twice as fast
    /// while boosted, not at all while it is being built or upgraded) up to ResourceCapacity.
    /// What it holds is shown as resource sacks on the road cells of MapRoute, in front of its
    /// entrance.
    /// </summary>
    public class ResourceProductionBuildingComponent : ResourceBuildingComponent
    {
        public const float SecondsPerHour = 3600f;

        public int ServerId;// server database Id
        public int ClientId { get { return TileComponent.Id; } }// map index, tile id

        /// <summary>
        /// Units per hour, from the catalog.
        /// </summary>
        public int ResourceProductionRate;

        public readonly List<ResourceSackComponent> ResourceSacks = new List<ResourceSackComponent>();

        private float _producedFraction;

        public event Action<ResourceProductionBuildingComponent> Harvested;

        /// <summary>
        /// Road cells in front of the entrance, nearest first, where this mine's sacks stand;
        /// null until the production manager has looked for them.
        /// </summary>
        public List<IntVector2> MapRoute { get; set; }

        public bool IsBoosted
        {
            get { return BoostManager.Instance.IsBoosted(ClientId); }
        }

        protected override void LoadReferenceData()
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
            if (catalogItem == null)
            {
                Debug.LogError("CatalogItem not found for " + TileComponent.Type);
                return;
            }

            ServerId = catalogItem.TowerBuildingId;
            ResourceType = (int)catalogItem.ResourceType;
            ResourceCapacity = catalogItem.ResourceCapacity;
            ResourceProductionRate = catalogItem.ResourceProductionRate;
        }

        /// <summary>
        /// The amount the server last reported; production goes on from there.
        /// </summary>
        public override void LoadActualState()
        {
            var built = BuildingsManager.Instance.GetState(ClientId);
            if (built != null)
            {
                ResourceAmount = built.Amount;
                _producedFraction = 0f;
            }
        }

        /// <summary>
        /// Adds what the mine made in seconds; returns true when the whole-unit amount changed.
        /// The amount is written back to the building's state so later reloads keep it.
        /// </summary>
        public bool Produce(float seconds)
        {
            if (ResourceAmount >= ResourceCapacity || ResourceProductionRate <= 0 ||
                BuildingsManager.Instance.GetProcess(ClientId) != null ||
                BuildingsManager.Instance.GetFinished(ClientId) == null)
            {
                _producedFraction = 0f;
                return false;
            }
            _producedFraction += ResourceProductionRate * seconds / SecondsPerHour * (IsBoosted ? 2f : 1f);
            if (_producedFraction < 1f)
            {
                return false;
            }
            var units = (int)_producedFraction;
            _producedFraction -= units;
            ResourceAmount = Math.Min(ResourceCapacity, ResourceAmount + units);
            StoreAmount();
            return true;
        }

        /// <summary>
        /// Takes amount out of the mine (never below zero) and raises Harvested.
        /// </summary>
        public void Harvest(int amount)
        {
            ResourceAmount = Math.Max(0, ResourceAmount - amount);
            StoreAmount();
            Harvested.SafeInvoke(this);
        }

        /// <summary>
        /// The cell in front of the entrance marker (or, without one, of the first marker that
        /// opens to one side), facing out of the building.
        /// </summary>
        public TileEndpoint GetEntranceEndpont()
        {
            var tileComponent = TileComponent;
            var layout = tileComponent != null ? tileComponent.Layout : null;
            if (layout == null || layout.Markers.Count == 0)
            {
                return TileEndpoint.Empty;
            }
            var index = layout.Markers.FindIndex(marker => marker.IsEntrance);
            if (index < 0)
            {
                index = layout.Markers.FindIndex(marker => marker.GetDirections().Length == 1);
            }
            if (index < 0)
            {
                return TileEndpoint.Empty;
            }
            var directions = layout.Markers[index].GetDirections(tileComponent.Rotation);
            return new TileEndpoint
            {
                Offset = tileComponent.GetMarkerPositions()[index],
                Direction = directions.Length > 0 ? directions[0] : IntVector2.Zero
            };
        }

        private void StoreAmount()
        {
            var finished = BuildingsManager.Instance.GetFinished(ClientId);
            if (finished != null)
            {
                finished.Amount = ResourceAmount;
            }
        }

        protected virtual void OnDestroy()
        {
            ResourceProductionManager.Instance.Remove(this);
        }
    }
}

using System;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using SollaRix.Services.Enums;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    /// <summary>
    /// Runs the mines of the loaded castle: production over time, and the resource sacks that show
    /// what each mine holds. A mine engages up to SacksRouteLength free road cells in front of its
    /// entrance (MapRoute); the fuller it is, the more of them hold a sack. Raiders can take
    /// ResourceAmount / DispenceResourceDevider of a mine, shared out over its sacks.
    /// </summary>
    public sealed class ResourceProductionManager : IGameLogicActivity
    {
        public const int SacksRouteLength = 3;

        private static ResourceProductionManager _instance = new ResourceProductionManager();

        public readonly List<ResourceProductionBuildingComponent> Producers = new List<ResourceProductionBuildingComponent>();

        private static readonly List<ResourceSackComponent> Sacks = new List<ResourceSackComponent>();

        private static int _dispenceResourceDevider = 1;

        private bool _engageRequired;

        /// <summary>
        /// Sack count rule of the last layout, kept when production calls for a new one.
        /// </summary>
        private int _sacksPerProducer = -1;

        private ResourceProductionManager()
        {
        }

        public static ResourceProductionManager Instance
        {
            get { return _instance ?? (_instance = new ResourceProductionManager()); }
        }

        /// <summary>
        /// Every sack on the castle; a sack leaves the list when it is destroyed.
        /// </summary>
        public static List<ResourceSackComponent> ResourceSacks
        {
            get { return Sacks; }
        }

        /// <summary>
        /// Share of a mine that can be taken: 1 gives all of it, 2 half. Values below 1 count as 1.
        /// </summary>
        public static int DispenceResourceDevider
        {
            get { return _dispenceResourceDevider; }
            set { _dispenceResourceDevider = Math.Max(1, value); }
        }

        /// <summary>
        /// Sacks were laid out again.
        /// </summary>
        public event Action CellsEngaged;

        /// <summary>
        /// Every sack was removed.
        /// </summary>
        public event Action CellsClear;

        /// <summary>
        /// One mine lost its sacks (e.g. it was emptied by a harvest).
        /// </summary>
        public event Action<ResourceProductionBuildingComponent> ClearProducerCells;

        #region IGameLogicActivity

        void IGameLogicActivity.Start()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload += OnPlayerMapUnload;
            EditController.Instance.Activated += OnEditActivated;
            EditController.Instance.Deactivated += OnEditDeactivated;
        }

        /// <summary>
        /// Production uses unscaled time, like the other building timers. The sacks are laid out
        /// again when a mine's amount calls for another sack count.
        /// </summary>
        void IGameLogicActivity.Update()
        {
            var seconds = Time.unscaledDeltaTime;
            var map = PlayerMapLoader.Instance.MapContainer;
            var engage = _engageRequired;
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                var producer = Producers[i];
                if (producer == null)
                {
                    continue;
                }
                if (producer.Produce(seconds) && producer.MapRoute != null &&
                    SackCountFor(producer, _sacksPerProducer) != producer.ResourceSacks.Count)
                {
                    engage = true;
                }
            }
            if (engage && map != null && !EditController.Instance.Active)
            {
                EngageCells(map, _engageRequired, false, _sacksPerProducer);
            }
        }

        void IGameLogicActivity.Stop()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload -= OnPlayerMapUnload;
            EditController.Instance.Activated -= OnEditActivated;
            EditController.Instance.Deactivated -= OnEditDeactivated;
            Clear();
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        #endregion

        /// <summary>
        /// Registers a mine; its sacks are laid out on the next update.
        /// </summary>
        public void Manage(ResourceProductionBuildingComponent producer)
        {
            if (producer == null || Producers.Contains(producer))
            {
                return;
            }
            Producers.Add(producer);
            _engageRequired = true;
        }

        public void Remove(ResourceProductionBuildingComponent producer)
        {
            if (Producers.Remove(producer))
            {
                RemoveSacks(producer);
            }
        }

        /// <summary>
        /// Forgets every mine and sack (the map is being unloaded).
        /// </summary>
        public void Clear()
        {
            RemoveAllSacks();
            Producers.Clear();
            _engageRequired = false;
        }

        public void LoadActualState()
        {
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                if (Producers[i] != null)
                {
                    Producers[i].LoadActualState();
                }
            }
        }

        public ResourceProductionBuildingComponent GetProductionBuildingComponent(TileComponent tileComponent)
        {
            if (tileComponent == null)
            {
                return null;
            }
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                var producer = Producers[i];
                if (producer != null && producer.TileComponent == tileComponent)
                {
                    return producer;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays out the sacks of every mine on map.
        /// </summary>
        /// <param name="mapContainer">The castle the mines stand on.</param>
        /// <param name="rebuildRoutes">Look for the road cells in front of each entrance again
        /// (the castle is new or pieces moved); otherwise the known routes are reused.</param>
        /// <param name="clearSacks">Remove every sack first instead of adjusting the counts.</param>
        /// <param name="sacksPerProducer">Sacks per mine that holds anything; -1 means by how
        /// full the mine is (one per route cell when full).</param>
        public void EngageCells(MapContainer mapContainer, bool rebuildRoutes, bool clearSacks, int sacksPerProducer)
        {
            _engageRequired = false;
            if (mapContainer == null)
            {
                return;
            }
            _sacksPerProducer = sacksPerProducer;
            if (clearSacks)
            {
                RemoveAllSacks();
            }
            var engaged = new HashSet<IntVector2>();
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                var producer = Producers[i];
                if (producer == null)
                {
                    continue;
                }
                if (rebuildRoutes || producer.MapRoute == null)
                {
                    producer.MapRoute = FindRoute(mapContainer, producer, engaged);
                }
                engaged.UnionWith(producer.MapRoute);

                var sackCount = SackCountFor(producer, sacksPerProducer);
                var hadSacks = producer.ResourceSacks.Count > 0;
                while (producer.ResourceSacks.Count > sackCount)
                {
                    RemoveSack(producer, producer.ResourceSacks[producer.ResourceSacks.Count - 1]);
                }
                while (producer.ResourceSacks.Count < sackCount)
                {
                    if (CreateSack(mapContainer, producer, producer.MapRoute[producer.ResourceSacks.Count]) == null)
                    {
                        break;
                    }
                }
                if (hadSacks && producer.ResourceSacks.Count == 0)
                {
                    ClearProducerCells.SafeInvoke(producer);
                }
            }
            Discharge();
            CellsEngaged.SafeInvoke();
        }

        /// <summary>
        /// Shares each mine's takeable amount (ResourceAmount / DispenceResourceDevider) out over
        /// its sacks; the first sacks get the remainder, one unit each.
        /// </summary>
        public void Discharge()
        {
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                var producer = Producers[i];
                if (producer == null || producer.ResourceSacks.Count == 0)
                {
                    continue;
                }
                var sacks = producer.ResourceSacks;
                var takeable = producer.ResourceAmount / DispenceResourceDevider;
                for (int j = 0, sackCount = sacks.Count; j < sackCount; j++)
                {
                    sacks[j].ResourceType = producer.ResourceType;
                    sacks[j].ResourceAmount = takeable / sackCount + (j < takeable % sackCount ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// The sacks as raid data; sacks that hold nothing are left out.
        /// </summary>
        public RaidResourceSacksCollection GetRaidResourceSacksCollection()
        {
            var result = new List<RaidResourceSack>(Sacks.Count);
            for (int i = 0, count = Sacks.Count; i < count; i++)
            {
                var sack = Sacks[i];
                if (sack == null || sack.Owner == null || sack.ResourceAmount <= 0)
                {
                    continue;
                }
                result.Add(new RaidResourceSack
                {
                    ResourceType = (ResourceTypes)sack.ResourceType,
                    ResourceAmount = sack.ResourceAmount,
                    Position = sack.Position,
                    Rotation = sack.Rotation,
                    OwnerCatalogId = sack.Owner.ServerId,
                    OwnerClientId = sack.Owner.ClientId
                });
            }
            return new RaidResourceSacksCollection(result);
        }

        #region Implementation

        private static int SackCountFor(ResourceProductionBuildingComponent producer, int sacksPerProducer)
        {
            var routeLength = producer.MapRoute != null ? producer.MapRoute.Count : 0;
            if (producer.ResourceAmount <= 0 || routeLength == 0)
            {
                return 0;
            }
            if (sacksPerProducer >= 0)
            {
                return Math.Min(sacksPerProducer, routeLength);
            }
            if (producer.ResourceCapacity <= 0)
            {
                return routeLength;
            }
            // Rounded up, so any amount at all shows one sack: 1..33% of capacity gives one sack on
            // a route of three, 34..66% two, and more three.
            var count = (int)Math.Ceiling((double)producer.ResourceAmount * routeLength / producer.ResourceCapacity);
            return Math.Max(1, Math.Min(routeLength, count));
        }

        /// <summary>
        /// Walks the road from the cell in front of the entrance, breadth first, taking road cells
        /// that hold no trap or sack and that no other mine has taken.
        /// </summary>
        private static List<IntVector2> FindRoute(MapContainer map, ResourceProductionBuildingComponent producer, HashSet<IntVector2> engaged)
        {
            var route = new List<IntVector2>(SacksRouteLength);
            var entrance = producer.GetEntranceEndpont();
            if (entrance == TileEndpoint.Empty)
            {
                return route;
            }
            var visited = new HashSet<IntVector2>();
            var queue = new Queue<IntVector2>();
            queue.Enqueue(entrance.DirectedPosition);
            visited.Add(entrance.DirectedPosition);
            while (queue.Count > 0 && route.Count < SacksRouteLength)
            {
                var position = queue.Dequeue();
                if (!map.ContainsCell(position))
                {
                    continue;
                }
                var cell = map.Cell(position);
                if (cell.CountOf(TileType.Tile) == 0)
                {
                    continue;
                }
                if (!engaged.Contains(position) && cell.CountOf(TileType.Trap) == 0 && !HasForeignSack(cell, producer))
                {
                    route.Add(position);
                }
                for (int i = 0, count = IntVector2.GridDirections.Length; i < count; i++)
                {
                    var next = position + IntVector2.GridDirections[i];
                    if (visited.Add(next))
                    {
                        queue.Enqueue(next);
                    }
                }
            }
            return route;
        }

        private static bool HasForeignSack(MapCell cell, ResourceProductionBuildingComponent producer)
        {
            foreach (var component in cell)
            {
                if (component == null || component.TileType != TileType.ResourceSack)
                {
                    continue;
                }
                var sack = component.GetComponent<ResourceSackComponent>();
                if (sack != null && sack.Owner != producer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A sack is a one-cell map piece of the ResourceSacks collection, tappable, whose
        /// ResourceSackComponent names the mine it belongs to.
        /// </summary>
        private static ResourceSackComponent CreateSack(MapContainer map, ResourceProductionBuildingComponent producer, IntVector2 position)
        {
            var collection = SyncAssetCollections.ResourceSacks;
            if (collection == null || collection.Count == 0)
            {
                return null;
            }
            var resourceName = ((ResourceTypes)producer.ResourceType).ToString();
            var asset = collection.First;
            foreach (var item in collection)
            {
                if (item.Type.IndexOf(resourceName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    asset = item;
                    break;
                }
            }
            var rotation = GameMath.DirectionToRotation(producer.GetEntranceEndpont().Direction);
            var tile = new Tile { Type = asset.Type, Position = position, Rotation = rotation };
            var tileComponent = PlayerMapLoader.CreateTileComponent(tile, asset.CityPrefab);
            tileComponent.Layout = PlayerMapLoader.AttachOneCellLayout(tileComponent.gameObject);
            tileComponent.Colliders = TileCollidersController.CreateController(tileComponent);
            if (MapManager.Instance.MapTransform != null)
            {
                tileComponent.transform.parent = MapManager.Instance.MapTransform;
            }

            var sack = tileComponent.gameObject.AddComponent<ResourceSackComponent>();
            sack.Owner = producer;
            sack.Position = position;
            sack.Rotation = rotation;
            sack.ResourceType = producer.ResourceType;
            map.Add(tileComponent);
            producer.ResourceSacks.Add(sack);
            Sacks.Add(sack);
            return sack;
        }

        private void RemoveSacks(ResourceProductionBuildingComponent producer)
        {
            for (var i = producer.ResourceSacks.Count - 1; i >= 0; i--)
            {
                RemoveSack(producer, producer.ResourceSacks[i]);
            }
        }

        private static void RemoveSack(ResourceProductionBuildingComponent producer, ResourceSackComponent sack)
        {
            producer.ResourceSacks.Remove(sack);
            Sacks.Remove(sack);
            if (sack == null)
            {
                return;
            }
            var map = PlayerMapLoader.Instance.MapContainer;
            var tileComponent = sack.GetComponent<TileComponent>();
            if (map != null && tileComponent != null && map.Contains(tileComponent))
            {
                map.Remove(tileComponent);
            }
            UnityEngine.Object.Destroy(sack.gameObject);
        }

        private void RemoveAllSacks()
        {
            for (int i = 0, count = Producers.Count; i < count; i++)
            {
                if (Producers[i] != null)
                {
                    RemoveSacks(Producers[i]);
                    Producers[i].MapRoute = null;
                }
            }
            for (var i = Sacks.Count - 1; i >= 0; i--)
            {
                if (Sacks[i] != null)
                {
                    UnityEngine.Object.Destroy(Sacks[i].gameObject);
                }
            }
            Sacks.Clear();
            CellsClear.SafeInvoke();
        }

        private void OnPlayerMapLoadComplete()
        {
            LoadActualState();
            EngageCells(PlayerMapLoader.Instance.MapContainer, true, true, -1);
        }

        private void OnPlayerMapUnload()
        {
            RemoveAllSacks();
        }

        /// <summary>
        /// Sacks are taken off while the castle is edited, so they never stand in the way.
        /// </summary>
        private void OnEditActivated(EditController editController, MapContainer mapContainer)
        {
            RemoveAllSacks();
        }

        private void OnEditDeactivated(EditController editController, bool revertChanges)
        {
            EngageCells(PlayerMapLoader.Instance.MapContainer, true, true, -1);
        }

        #endregion
    }
}

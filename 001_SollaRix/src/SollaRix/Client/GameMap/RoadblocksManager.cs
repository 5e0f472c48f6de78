/*
 * Places road block tiles at the open ends of alleys in the current city and keeps them in step
 * with edit mode. A lazily created singleton is also a GameLogic activity: Start subscribes to
 * EditController so entering edit mode removes the blocks and leaving it rebuilds them, and Stop
 * unsubscribes. Spawned components and their Tile data sit in two parallel lists.
 * GetRoadBlockTiles returns a copy of that data, which MapManager hands to the raid loader.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.GameMap
{
    public sealed class RoadblocksManager : IGameLogicActivity
    {
        public RoadblocksManager()
        {
        }

        void IGameLogicActivity.Start()
        {
            // Subscribes only when run as an activity; an instance created by Instance alone never
            // reacts to edit mode.
            EditController.Instance.Activated += EditOnActivated;
            EditController.Instance.Deactivated += EditOnDeactivated;
        }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        {
            // After this, Instance creates a fresh object; the lists are cleared but their
            // GameObjects are not destroyed here.
            _instance = null;
            _roadBlocks.Clear();
            _roadblockTiles.Clear();
            EditController.Instance.Activated -= EditOnActivated;
            EditController.Instance.Deactivated -= EditOnDeactivated;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        private static RoadblocksManager _instance;

        public static RoadblocksManager Instance
        {
            // Created on first access, and again after Stop or Destroy has reset it.
            get { return _instance ?? (_instance = new RoadblocksManager()); }
        }

        /// <summary>
        /// Kept in step with _roadblockTiles: both get one entry per placed block and are cleared
        /// together.
        /// </summary>
        private readonly List<TileComponent> _roadBlocks = new List<TileComponent>();

        private readonly List<Tile> _roadblockTiles = new List<Tile>();

        public Tile[] GetRoadBlockTiles()
        {
            // Returns a copy, so callers cannot change the manager's list.
            return _roadblockTiles.ToArray();
        }

        private void ClearAllRoadBlocks()
        {
            foreach (var roadBlock in _roadBlocks)
            {
                // Unity's overloaded null check also skips objects that are already destroyed.
                if (roadBlock == null || roadBlock.gameObject == null)
                {
                    continue;
                }

                // Deactivated first so the block disappears at once, whenever the Destroy takes
                // effect.
                roadBlock.gameObject.SetActive(false);
                roadBlock.gameObject.Destroy();
            }
            _roadBlocks.Clear();
            _roadblockTiles.Clear();
        }

        public void LocateCityRoadBlocks()
        {
            // Old blocks are always removed, even when the early return below places none.
            ClearAllRoadBlocks();

            var mapContainer = PlayerMapLoader.Instance.MapContainer;
            var mapGameObject = MapManager.Instance.MapGameObject;
            if (mapContainer == null || mapGameObject == null)
            {
                return;
            }

            // Collects alleys already handled, so an alley reached from several nodes gets its
            // endpoints blocked only once.
            var wayAlley = new List<TileComponent>(mapContainer.NodeCount);

            for (int i = 0, len = mapContainer.NodeCount; i < len; i++)
            {
                var mapNode = mapContainer.Node(i);
                var mapCell = mapContainer.Cell(mapNode.Position);
                var alley = mapCell.GetOutsideAlley();
                // Skips cells without an outside alley and start tiles.
                if (alley == null || alley.Type.IsStartTile() || wayAlley.Contains(alley))
                {
                    continue;
                }

                // Each unconnected endpoint gets a block at its offset, turned by
                // DirectionToRotation to face its direction.
                var endpoints = alley.GetUnconnectedEndpoins();
                var syncAssetCollection = SyncAssetCollections.RoadBlocks;
                foreach (var tileEndpoint in endpoints)
                {
                    var tile = new Tile
                    {
                        Type = syncAssetCollection.First.Type,
                        Position = tileEndpoint.Offset,
                        Rotation = GameMath.DirectionToRotation(tileEndpoint.Direction)
                    };

                    var resource = syncAssetCollection.First.CityPrefab;
                    // Without a city prefab the endpoint gets no block and no tile entry.
                    if (resource == null)
                    {
                        continue;
                    }

                    var component = PlayerMapLoader.CreateTileComponent(tile, resource);
                    // Parented to the current map root, so it goes away with that map object.
                    component.transform.parent = mapGameObject.transform;

                    _roadblockTiles.Add(tile);
                    _roadBlocks.Add(component);
                }

                wayAlley.Add(alley);
            }
        }

        private void EditOnDeactivated(EditController editController, bool revertChanges)
        {
            // Leaving edit mode rebuilds the blocks for the possibly changed layout; revertChanges
            // is not used.
            LocateCityRoadBlocks();
        }

        private void EditOnActivated(EditController editController, MapContainer mapContainer)
        {
            ClearAllRoadBlocks();
        }
    }
}

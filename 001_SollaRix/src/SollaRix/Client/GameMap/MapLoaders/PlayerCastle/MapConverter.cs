using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Layouts;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    /// <summary>
    /// Turns the server's building lists, or a loaded castle, into the common Map form. Every
    /// piece keeps its client id as Structure.Id and its catalog title as Structure.Type, and goes
    /// to Tiles, Traps or Buildings by its catalog type.
    /// </summary>
    public static class MapConverter
    {
        /// <summary>
        /// Null when the finished list is missing, which means the player data has not arrived.
        /// Entries whose catalog id is unknown are logged and left out.
        /// </summary>
        public static Map Convert(IEnumerable<TbBuiltContainer> finished, IEnumerable<TBDevContainer> progress)
        {
            if (finished == null)
            {
                return null;
            }
            var gameConst = SingletonResourcesAsset<GameConst>.Instance;
            var map = new Map
            {
                Name = "PlayerCastle",
                Size = gameConst.PlayerDefaultMapSize,
                SkyboxType = gameConst.PlayerDefaultMapSkybox
            };
            Fill(map, finished, progress);
            return map;
        }

        public static Map Convert(CommonMapContainer container)
        {
            var map = new Map
            {
                Name = container.MapName,
                Size = container.Size,
                SkyboxType = container.SkyboxType
            };
            Fill(map, container.BuiltBuildings, container.DevBuildings);
            return map;
        }

        /// <summary>
        /// Reads the castle as it stands now, edits included. Road blocks, resource sacks and
        /// graves are not part of the map and are skipped. Null when no castle is loaded.
        /// </summary>
        public static Map Convert(MapContainer container)
        {
            if (container == null)
            {
                return null;
            }
            var tiles = new List<Structure>();
            var traps = new List<Structure>();
            var buildings = new List<Structure>();
            foreach (var component in container.TileComponents)
            {
                if (component == null)
                {
                    continue;
                }
                switch (component.TileType)
                {
                    case TileType.Tile:
                        tiles.Add(component.Structure);
                        break;
                    case TileType.Trap:
                        traps.Add(component.Structure);
                        break;
                    case TileType.Building:
                        buildings.Add(component.Structure);
                        break;
                }
            }
            var current = MapManager.Instance.Map;
            var map = new Map
            {
                Name = current != null ? current.Name : "PlayerCastle",
                Size = container.Size,
                SkyboxType = current != null ? current.SkyboxType : null,
                Tiles = tiles.ToArray(),
                Traps = traps.ToArray(),
                Buildings = buildings.ToArray()
            };
            Finish(map);
            return map;
        }

        /// <summary>
        /// Roads in every form are tiles and trap types are traps; anything else stands as a
        /// building.
        /// </summary>
        public static TileType ToTileType(this TbTypes type)
        {
            switch (type)
            {
                case TbTypes.StraightTile:
                case TbTypes.LTurnTile:
                case TbTypes.TTurnTile:
                    return TileType.Tile;
                case TbTypes.Trap:
                    return TileType.Trap;
                default:
                    return TileType.Building;
            }
        }

        private static void Fill(Map map, IEnumerable<TbBuiltContainer> finished, IEnumerable<TBDevContainer> progress)
        {
            var tiles = new List<Structure>();
            var traps = new List<Structure>();
            var buildings = new List<Structure>();
            if (finished != null)
            {
                foreach (var item in finished)
                {
                    Place(item.TowerBuildingClientId, item.TowerBuildingServerId, item.Position, item.Rotation, tiles, traps, buildings);
                }
            }
            if (progress != null)
            {
                foreach (var item in progress)
                {
                    Place(item.ClientId, item.TowerBuildingId, item.Position, item.Rotation, tiles, traps, buildings);
                }
            }
            map.Tiles = tiles.ToArray();
            map.Traps = traps.ToArray();
            map.Buildings = buildings.ToArray();
            Finish(map);
        }

        private static void Place(int clientId, int catalogId, IntVector2 position, byte rotation,
            List<Structure> tiles, List<Structure> traps, List<Structure> buildings)
        {
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            if (catalogItem == null)
            {
                Debug.LogError("Catalog item not found for " + catalogId);
                return;
            }
            var structure = new Structure
            {
                Id = (ushort)clientId,
                Position = position,
                Rotation = rotation,
                Type = catalogItem.Title
            };
            switch (catalogItem.TowerBuildingType.ToTileType())
            {
                case TileType.Tile:
                    tiles.Add(structure);
                    break;
                case TileType.Trap:
                    traps.Add(structure);
                    break;
                default:
                    buildings.Add(structure);
                    break;
            }
        }

        /// <summary>
        /// The start is the first start tile; the way points are the road graph raiders walk.
        /// </summary>
        private static void Finish(Map map)
        {
            for (int i = 0, count = map.Tiles.Length; i < count; i++)
            {
                if (map.Tiles[i].Type != null && map.Tiles[i].Type.IsStartTile())
                {
                    map.StartPosition = map.Tiles[i].Position;
                    break;
                }
            }
            map.WayPoints = new Graph(map).WayPoints;
        }
    }
}

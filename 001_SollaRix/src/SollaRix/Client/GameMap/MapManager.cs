/*
 * Keeps one shared map scene and switches it between raid, replay, preview and player castle maps.
 * Each Load...Map method raises its Start event, prepares the matching loader and calls LoadMap.
 * LoadMap swaps in a new root GameObject and starts a MapLoadingActivity on GameLogic. The
 * method's callback goes to that activity as its finish step; it creates the skybox, refreshes
 * road blocks, buildings or resources, and raises the matching Complete event. Map, MapGameObject,
 * MapTransform, the last loader and the running activity are shared across loads, and starting a
 * new load stops any unfinished one.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.GameMap;
using Assets.Scripts.Client.Mechanics.DefenceRating;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.GameMap.MapLoaders.Raid;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Buildings.RuinedStructures;
using SollaRix.Client.Mechanics.ChampionGraves;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using UnityEngine;
using Object = UnityEngine.Object;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Client.GameMap
{
    /// <summary>
    /// Manage Map and MapTransform, allow to load map.
    /// </summary>
    public sealed class MapManager
    {
        /// <summary>
        /// Single shared instance; the private constructor prevents any other from being made.
        /// </summary>
        public static readonly MapManager Instance = new MapManager();
        /// <summary>
        /// World width of one map cell, read from the X component of the GameConst tile size on
        /// every access.
        /// </summary>
        public static float MapCellSize { get { return SingletonResourcesAsset<GameConst>.Instance.SizeTile.X; } }
        public GameObject MapGameObject { get; private set; }
        public Transform MapTransform { get; private set; }

        /// <summary>
        /// Set from outside; LoadMap parents each new map root under it, and if it is null the root
        /// stays at the scene's top level.
        /// </summary>
        public Transform ParentTransform;
        /// <summary>
        /// The current skybox instance, replaced by LoadSkybox and parented under MapTransform.
        /// </summary>
        public GameObject SkyboxGameObject { get; private set; }

        /// <summary>
        /// Map object. Contains information about buildings ahd decorations.
        /// </summary>
        public Map Map { get; private set; }

        /// <summary>
        /// Loader of the previous load, handed to the next MapLoadingActivity as the outgoing
        /// loader before it is overwritten.
        /// </summary>
        private IMapLoader _mapLoader;
        /// <summary>
        /// Activity for the latest load, kept so a later LoadMap can stop it if it is still
        /// running.
        /// </summary>
        private global::Assets.Scripts.Client.GameMap.MapLoadingActivity _currentMapLoadingActivity;

        private MapManager()
        {

        }

        /// <summary>
        /// Each Start event is raised before LoadMap runs, and each Complete event from the finish
        /// callback handed to the loading activity.
        /// </summary>
        public event Action RaidMapLoadStart;
        public event Action RaidMapLoadComplete;

        public event Action PreviewMapLoadStart;
        public event Action PreviewMapLoadComplete;

        public event Action PlayerCastleMapLoadStart;
        public event Action PlayerCastleMapLoadComplete;

        public event Action<ReplayRaidMapContainer> ReplayMapLoadStart;
        public event Action<ReplayRaidMapContainer> ReplayMapLoadComplete;

        public event Action<Map> EditorMapLoadStart;
        public event Action<Map> EditorMapLoadComplete;

        /// <summary>
        /// Load raid map.
        /// </summary>
        public void LoadRaidMap(Map map, bool generateResourceLayout)
        {
            RaidMapLoadStart.SafeInvoke();

            var raidMapLoader = RaidMapLoader.Instance;

            // Runs against the city currently held by PlayerMapLoader and the current
            // MapGameObject, before LoadMap swaps it, so the raid loader receives that city's road
            // block tiles.
            RoadblocksManager.Instance.LocateCityRoadBlocks();

            raidMapLoader.RoadBlocks = RoadblocksManager.Instance.GetRoadBlockTiles();

            // Either way the sacks are later loaded from raidMapLoader.ResourceSacks, so false
            // means the raid starts with an empty set.
            if (generateResourceLayout)
            {
                raidMapLoader.GenerateResourceSacks();
            }
            else
            {
                raidMapLoader.ClearResourceSacks();
            }

            // Runs after loading: runner skybox, resource sacks, rearmed traps, active area at the
            // map start, then the Complete event.
            LoadMap(map, raidMapLoader, () =>
            {
                LoadSkybox(map.SkyboxType, true);
                raidMapLoader.LoadResourceSacks(raidMapLoader.ResourceSacks);
                raidMapLoader.RearmTraps();
                raidMapLoader.ForceActiveArea(map.StartPosition);
                RaidMapLoadComplete.SafeInvoke();
            });
        }

        public void LoadReplayMap(ReplayRaidMapContainer container)
        {
            ReplayMapLoadStart.SafeInvoke(container);

            var raidMapLoader = RaidMapLoader.Instance;
            // A replay takes the road block tiles recorded in the container instead of locating
            // them again.
            raidMapLoader.RoadBlocks = container.RoadblockTiles;

            var mapContainer = container.CommonMap;
            var map = MapConverter.Convert(mapContainer);
            LoadMap(map, raidMapLoader, () =>
            {
                LoadSkybox(map.SkyboxType, true);
                // Sacks come from the recorded resources, not from the loader's generated set.
                RaidMapLoader.Instance.LoadResourceSacks(container.Resources.GetResourceSacks());
                raidMapLoader.RearmTraps();
                raidMapLoader.ForceActiveArea(map.StartPosition);

                // Building state comes from the recorded map container; damage states and champion
                // graves are passed as null.
                BuildingsManager.Instance.UpdateData(
                    mapContainer.BuiltBuildings,
                    mapContainer.DevBuildings,
                    null,
                    null);

                ReplayMapLoadComplete.SafeInvoke(container);
            });
        }

        public void LoadPreviewMap(PveRaidMapContainer mapContainer)
        {
            PreviewMapLoadStart.SafeInvoke();

            var map = mapContainer.Map;
            LoadMap(map, PlayerMapLoader.Instance, () =>
            {
                LoadSkybox(map.SkyboxType);
                RoadblocksManager.Instance.LocateCityRoadBlocks();

                // A missing built or development list is passed to UpdateData as null.
                var finished = mapContainer.BuiltList != null ? mapContainer.BuiltList.TbBuiltContainers : null;
                var progress = mapContainer.DevList != null ? mapContainer.DevList.TbDevContainers : null;
                // In a preview, gold and mana come from the previewed map container rather than
                // the local player.
                BuildingsManager.Instance.TownHallGold = mapContainer.MapGold;
                BuildingsManager.Instance.TownHallMana = mapContainer.MapMana;
                BuildingsManager.Instance.UpdateData(finished, progress, null, null);

                // Completion waits for the next frame and then for the end of that frame before
                // the event is raised.
                GameLogic.Instance.NextFrame(() =>
                {
                    GameLogic.Instance.EndOfFrame(() =>
                    {
                        PreviewMapLoadComplete.SafeInvoke();
                    });
                });
            });
        }

        public void LoadPreviewMap(PlayerRaidMapContainer container)
        {
            PreviewMapLoadStart.SafeInvoke();

            var mapContainer = container.CommonMap;
            var map = MapConverter.Convert(mapContainer);
            LoadMap(map, PlayerMapLoader.Instance, () =>
            {
                LoadSkybox(mapContainer.SkyboxType);
                RoadblocksManager.Instance.LocateCityRoadBlocks();
                // Map is replaced by a conversion of PlayerMapLoader's container after loading, so
                // it no longer refers to the object passed to LoadMap.
                Map = MapConverter.Convert(PlayerMapLoader.Instance.MapContainer);

                BuildingsManager.Instance.TownHallGold = container.MapGold;
                BuildingsManager.Instance.TownHallMana = container.MapMana;
                BuildingsManager.Instance.UpdateData(
                    mapContainer.BuiltBuildings,
                    mapContainer.DevBuildings,
                    null,
                    null);

                GameLogic.Instance.NextFrame(() =>
                {
                    GameLogic.Instance.EndOfFrame(() =>
                    {
                        PreviewMapLoadComplete.SafeInvoke();
                    });
                });
            });
        }

        public void LoadPlayerCastleMap(
            Map map,
            IEnumerable<TbBuiltContainer> finished,
            IEnumerable<TBDevContainer> progress,
            IEnumerable<StructureDamageState> damaged, 
            IEnumerable<SollaRix.Services.Containers.Champions.ChampionGraveLocationContainer> graves)
        {
            PlayerCastleMapLoadStart.SafeInvoke();

            LoadMap(map, PlayerMapLoader.Instance, () =>
            {
                LoadSkybox(map.SkyboxType);
                RoadblocksManager.Instance.LocateCityRoadBlocks();

                // The castle shows the local player's own gold and mana.
                var playerContainer = PlayerIdentityScenario.Instance.Player;
                BuildingsManager.Instance.TownHallGold = playerContainer.Gold;
                BuildingsManager.Instance.TownHallMana = playerContainer.Mana;

                BuildingsManager.Instance.UpdateData(finished, progress, damaged, graves);

                // Graves are located only after UpdateData has applied the building, damage and
                // grave data.
                ChampionGravesManager.Instance.LocateCityChampionGraves();

                PlayerCastleMapLoadComplete.SafeInvoke();
            });
        }

        /// <summary>
        /// runnerSkybox chooses RunnerPrefab over CityPrefab; the instance is centred on the grid
        /// and parented under MapTransform.
        /// </summary>
        public void LoadSkybox(string skyboxType, bool runnerSkybox = false)
        {
            var asset = SyncAssetCollections.Skyboxes;

            // An empty type falls back to the first skybox in the collection and is written back
            // to Map, so Map must already be set.
            if (string.IsNullOrEmpty(skyboxType))
            {
                skyboxType = asset.First.Type;
                Map.SkyboxType = skyboxType;
            }

            // The previous skybox is destroyed before the new one is created, so only one exists
            // at a time.
            if (SkyboxGameObject != null)
                SkyboxGameObject.Destroy();

            var syncAsset = asset.GetItem(skyboxType);
            var skyboxPrefab = runnerSkybox ? syncAsset.RunnerPrefab : syncAsset.CityPrefab;
            var position = GridLinesMeshGenerator.Instance.GridCenter;
            var rotation = Quaternion.identity;
            SkyboxGameObject = (GameObject)Object.Instantiate(skyboxPrefab, position, rotation);
            SkyboxGameObject.transform.parent = MapTransform;
        }

        /// <summary>
        /// Load map.
        /// </summary>
        /// <param name="map">Map data</param>
        /// <param name="mapLoader">Strategy for different map loading. (RandomRaid, PreDesignedRaid,City...)</param>
        private void LoadMap(Map map, IMapLoader mapLoader, Action finished)
        {
            // On null input this logs and returns without calling finished, so the Start event
            // already raised gets no Complete.
            if (map == null)
            {
                Debug.LogError("map is null");
                return;
            }
            if (mapLoader == null)
            {
                Debug.LogError("mapLoader is null");
                return;
            }

            // An unfinished load is stopped so two activities never build maps at once.
            if (_currentMapLoadingActivity != null)
            {
                GameLogic.Instance.StopActivity(_currentMapLoadingActivity);
            }

            // The old root is not destroyed here; it goes to the activity together with the new
            // one.
            var oldMapGameObject = MapGameObject;
            var mapName = "Map";
            // In the editor the root is named after loader and map, for example a loader named
            // Raid and map Hills give "Raid map: Hills".
            if (Application.isEditor)
            {
                mapName = string.Format("{0} map: {1}", mapLoader.Name, map.Name);
            }
            // Map and the new root are set at once, so the finish callback and LoadSkybox already
            // see the new map.
            Map = map;
            MapGameObject = new GameObject(mapName);

            MapTransform = MapGameObject.transform;
            MapTransform.parent = ParentTransform;

            // Receives _mapLoader as the outgoing loader, so _mapLoader must be updated only after
            // this line.
            _currentMapLoadingActivity = new global::Assets.Scripts.Client.GameMap.MapLoadingActivity(map, GameLogic.Instance, _mapLoader, mapLoader, finished, oldMapGameObject, MapGameObject);

            _mapLoader = mapLoader;

            GameLogic.Instance.StartActivity(_currentMapLoadingActivity);
        }

        /// <summary>
        /// Replaces the map data without rebuilding scene objects and recalculates its defence
        /// rating; a null map throws.
        /// </summary>
        public void LoadMapChanged(Map map)
        {
            if (map == null)
            {
                throw new ArgumentNullException("map");
            }
            Map = map;
            DefenceRatingManager.CalculateDefenceRating(map);
        }

        /// <summary>
        /// Drops references and event subscribers only; GameObjects are not destroyed and the
        /// loader and running activity are kept.
        /// </summary>
        public void Clear()
        {
            Map = null;
            MapGameObject = null;
            MapTransform = null;
            SkyboxGameObject = null;
            RaidMapLoadStart = null;
            RaidMapLoadComplete = null;
            PreviewMapLoadStart = null;
            PreviewMapLoadComplete = null;
            PlayerCastleMapLoadStart = null;
            PlayerCastleMapLoadComplete = null;
            ReplayMapLoadStart = null;
            ReplayMapLoadComplete = null;
        }
    }
}

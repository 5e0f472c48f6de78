/*
 * Builds and tears down the scene objects of a raid map through one shared loader instance.
 * LoadMap stores the parent transform, creates a Graph from the map and a fresh AreaManager. It
 * then places tiles, road blocks, traps and buildings as area-managed objects, each category in
 * its own try block, so a failure only logs and the next category still loads. Road blocks must be
 * assigned before LoadMap, while resource sacks are placed afterwards because they use the
 * transform and area manager it sets. UnloadMap clears the area manager and drops every reference,
 * so each load starts empty.
 */
namespace SollaRix.Client.GameMap.MapLoaders.Raid {
    using UnityEngine;
    using Collections;
    using Collections.Syncronized;
    using CityBuilder;
    using CityBuilder.Layouts;
    using CityBuilder.TilesRandomizer;
    using Extensions;
    using Mechanics.Buildings.Resources.Production;
    using Mechanics.TrapControllers;
    using Mechanics.Raid.ResourceGathering.Prefabs;
    using Network.Scenarios;
    using Services;
    using Services.Containers.Traps;
    using Services.Enums.TowerBuildings;
    using Services.MapFormats.v4;
    using global::Assets.Scripts.Client.Collections.Syncronized;
    using global::Assets.Scripts.Client.Mechanics.DefenceRating;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The private constructor and static Instance leave a single loader of this kind. Its fields
    /// carry the loaded map's state between LoadMap, UnloadMap and the sack methods.
    /// </summary>
    public sealed class RaidMapLoader : IMapLoader {
        private RaidMapLoader() {
        }

        public static readonly RaidMapLoader Instance = new RaidMapLoader();
        #region IMapsLoaderC of RaidMapLoader
        
        string IMapLoader.Name {
            get { return "Raid"; }
        }

        void IMapLoader.LoadMap(Map map, Transform transform) {
            if (map == null) {
                throw new ArgumentNullException("map");
            }
            if (transform == null) {
                throw new ArgumentNullException("transform");
            }
            // Stored first because the public Create overloads and LoadResourceSacks parent new
            // objects to it.
            this.Transform = transform;

            // A failure here is only logged, and CurrentGraph keeps whatever it held before, which
            // is null after UnloadMap.
            try {
                this.CurrentGraph = new Graph(map);
            } catch (Exception e) {
                Debug.LogException(e);
            }
            try {
                this.CurrAreaManager = new AreaManager();
            } catch (Exception e) {
                Debug.LogException(e);
            }
            // The defence rating is computed for every screen except the tutorial.
            if (GameLogic.Instance.GameScreen != global::SollaRix.Services.Screen.Tutorial) {
                DefenceRatingManager.CalculateDefenceRating(map);
            }

            // The bounds start at the start position, so they always include it, and widen only
            // when a position is new to the area manager.
            var minPos = map.StartPosition;
            var maxPos = map.StartPosition;

            var tilesCollection = SyncAssetCollections.Tiles;
            var gameObjectForBach = new List<GameObject>();
            try {
            	var layoutsCollection = SyncAssetCollections.Layouts;
            	for (var i = 0; i < map.Tiles.Length; i++) {
            		var tile = map.Tiles[i];
            		// The area key is the tile position shifted by its layout's offset for the
            		// tile's rotation, and the instance is created at that shifted position too.
            		var tilePosition = tile.Position;
            		if (layoutsCollection.Contains(tile.Type)) {
            			var layout = layoutsCollection.GetItem(tile.Type);
            			if (layout != null) {
            				tilePosition += layout.GetOffset(tile.Rotation);
            			}
            		}
            		// Only unseen positions are added; a second object at the same position reuses
            		// the existing area entry.
            		if (!this.CurrAreaManager.PosContains(tilePosition)) {
            			this.CurrAreaManager.AddPos(tilePosition);
            			minPos = IntVector2.Min(minPos, tilePosition);
            			maxPos = IntVector2.Max(maxPos, tilePosition);
            		}
            		// A tile with no asset still has its position registered above, but no object
            		// is created or batched for it.
            		if (!tilesCollection.Contains(tile.Type)) {
                        Debug.LogError(string.Format("{0} not found in TilesCollection", tile.Type));
            			continue;
            		}
            		gameObjectForBach.Add(this.CurrAreaManager.Create(tilesCollection.GetItem(tile.Type).RunnerPrefab, tile, tilePosition));
            	}
            } catch (Exception e) {
                Debug.LogError("Tiles");
            	Debug.LogException(e);
            }
            try {
            	var roadBlocks = this.RoadBlocks;
            	var roadBlocksCollection = SyncAssetCollections.RoadBlocks;
            	// RoadBlocks stays null unless a caller sets it before LoadMap, in which case this
            	// section is skipped.
            	if (roadBlocks != null) {
            		for (int i = 0, count = roadBlocks.Length; i < count; i++) {
            			var block = roadBlocks[i];
            			var item = roadBlocksCollection.GetItem(block.Type);
            			if (item == null) {
                            Debug.LogError(string.Format("{0} not found in Roadblocks collection!", block.Type));
            				continue;
            			}
            			// Road blocks bypass the area manager's Create, so each one is registered
            			// by hand in the object pool at its position and added to the batching
            			// list.
            			var created = Create(block, item.RunnerPrefab, transform);
            			created.transform.parent = transform;
            			if (!this.CurrAreaManager.PosContains(block.Position)) {
            				this.CurrAreaManager.AddPos(block.Position);
            			}
            			var objectPool = this.CurrAreaManager.GetObjectPool(block.Position);
            			objectPool.AddInstance(created);
            			gameObjectForBach.Add(created);
            		}
            	}
            } catch (Exception e) {
                Debug.LogError("roadBlocks");
                Debug.LogException(e);
            }
            try {
                var skyboxCollection = SyncAssetCollections.Skyboxes;
            	// A missing or empty skybox type is replaced by the first skybox asset's type,
            	// written back into the map.
            	if (string.IsNullOrEmpty(map.SkyboxType)) {
            		map.SkyboxType = skyboxCollection.First.Type;
            	}
            } catch (Exception e) {
                Debug.LogError("Skybox");
                Debug.LogException(e);
            }
            try {
            	if (map.Traps != null) {
            		var trapsCollection = SyncAssetCollections.Traps;
            		for (var i = 0; i < map.Traps.Length; i++) {
            			var trap = map.Traps[i];
            			// Traps register their position even when their asset is missing, as tiles
            			// do, but unlike tiles they never enter the batching list.
            			if (!this.CurrAreaManager.PosContains(trap.Position)) {
            				this.CurrAreaManager.AddPos(trap.Position);
            			}
            			if (trapsCollection.Contains(trap.Type)) {
            				var inst = this.CurrAreaManager.Create(trapsCollection.GetItem(trap.Type).RunnerPrefab, trap, trap.Position);
                            var trapController = inst.GetComponent<TrapControllerBase>();
                            // Client id, catalog id and settings are set only when the instance
                            // has a TrapControllerBase and the reference data holds a catalog
                            // entry for the trap's type.
                            if (trapController != null)
                            {
                                var catalogId = ReferenceDataScenario.Instance.GetCatalogId(trap.Type);
                                TrapsDataCatalogEntryContainer trapsCatalogItem = ReferenceDataScenario.Instance.GetTrapsCatalogItem(catalogId);
                                if (trapsCatalogItem != null)
                                {
                                    ITrapDataContainer trapContainer = trapsCatalogItem.TrapContainer;
                                    trapController.ClientId = trap.Id;
                                    trapController.CatalogId = catalogId;
                                    trapController.TrapSettings = trapContainer;
                                }
                            }
            			} else {
                            Debug.LogError(string.Format("{0} not found in traps collection", trap.Type));
            			}
            		}
            	}
            } catch (Exception e) {
                Debug.LogError("Traps");
                Debug.LogException(e);
            }
            try {
            	if (map.Buildings != null) {
            		var buildingCollection = SyncAssetCollections.Buildings;
            		for (int i = 0, length = map.Buildings.Length; i < length; i++) {
            			var building = map.Buildings[i];
            			if (!this.CurrAreaManager.PosContains(building.Position)) {
            				this.CurrAreaManager.AddPos(building.Position);
            			}
            			if (buildingCollection.Contains(building.Type)) {
            				var instantiateBuilding = this.CurrAreaManager.Create(buildingCollection.GetItem(building.Type).RunnerPrefab, building, building.Position);
            				gameObjectForBach.Add(instantiateBuilding);
            				// A building without catalog data is still placed and batched, but
            				// gets no resource storage object.
            				var buildingCatalog = ReferenceDataScenario.Instance.GetCatalogItem(building.Type);
            				if (buildingCatalog == null) {
            					continue;
            				}
            				Vector3 resourcePosition = Vector3.zero;
            				GridLayout layout = SyncAssetCollections.Layouts.GetItem(building.Type);
                            // The first layout marker with exactly one direction marks the storage
                            // spot. Its index picks the matching entry among the marker positions
                            // computed for this building's position and rotation.
                            var markers = layout.Markers.FirstOrDefault(marker => marker.GetDirections().Length == 1);
            				if (markers == null) {
                                Debug.LogError(string.Format("{0} has problems with end markers", building.Type));
            					continue;
            				}
            				var selectedMarkerIndex = layout.Markers.IndexOf(markers);
            				var markerPositions = layout.GetMarkerPositions(building.Position, building.Rotation);
            				resourcePosition = markerPositions[selectedMarkerIndex].RealPosition();

            				StorageResourceType storageResourceType = StorageResourceType.Unknown;
            				int storeGold = 0;
            				int storeMana = 0;

							// A town hall takes the gold and mana totals from BuildingsManager,
							// and a mine takes its own state amount. For example, a gold mine
							// whose state Amount is 300 gives Gold with storeGold 300 and
							// storeMana 0. Any other type stays Unknown and is skipped below.
							switch (buildingCatalog.TowerBuildingType) {
                                case TbTypes.TownHall:
            					storageResourceType = StorageResourceType.Star;
            					storeGold = BuildingsManager.Instance.TownHallGold;
            					storeMana = BuildingsManager.Instance.TownHallMana;
            					break;
                                    case TbTypes.ManaMine:
            					storageResourceType = StorageResourceType.Mana;
            					storeMana = BuildingsManager.Instance.GetState(building.Id).Amount;
            					break;
            				case TbTypes.GoldMine:
            					storageResourceType = StorageResourceType.Gold;
            					storeGold = BuildingsManager.Instance.GetState(building.Id).Amount;
            					break;
            				}

            				if (storageResourceType == StorageResourceType.Unknown) {
            					continue;
            				}

            				var gameObject = RaidResourcesPrefabsListComponent.Instance.CreateStorageInstance(storageResourceType, storeGold, storeMana, resourcePosition, building.Id, buildingCatalog.TowerBuildingId);
            				if (gameObject == null) {
                                Debug.LogError("Bonus is null");
            				} else {
            					// The storage object becomes a sibling of the building, under the
            					// building's parent, not a child of the building.
            					gameObject.transform.SetParent(instantiateBuilding.transform.parent);
            				}
            			} else {
                            Debug.LogError(string.Format("{0} not found in BuildingsCollection", building.Type));
            			}
            		}
            	}
            } catch (Exception e) {
                Debug.LogError("Buildings");
                Debug.LogException(e);
            }
            // Every tile, road block and building collected above is combined for static batching
            // under the map object. Traps and sacks are not in the list, and objects from a
            // section that threw partway are batched only up to that point.
            StaticBatchingUtility.Combine(gameObjectForBach.ToArray(), Transform.gameObject);

            var size = map.Size;
			var unitTile = SingletonResourcesAsset<GameConst>.Instance.SizeTileVector;

			var mainCamera = new GameObject("SpikesRemovalCamera");
			var camTransform = mainCamera.transform;
			// The camera sits above the map centre at fog-start height. For example, size X 40, Z
			// 20 and unit tile 2 on x and z give position (40, fogStart, 20). It looks straight
			// down with a 179-degree view and the lowest possible depth.
			camTransform.position = new Vector3(size.X * unitTile.x / 2f, RenderSettings.fogStartDistance, size.Z * unitTile.z / 2f);
			camTransform.rotation = Quaternion.LookRotation(Vector3.down);
			var cam = mainCamera.AddComponent<Camera>();
			cam.depth = int.MinValue;
			cam.fieldOfView = 179;
			// The temporary camera is handed to GameLogic.DestroyAfter with 1, so it only lives
			// briefly.
			GameLogic.Instance.DestroyAfter(1, mainCamera);
        }

        void IMapLoader.UnloadMap() {
            // Expects CurrAreaManager from a prior LoadMap; the manager is cleared before its
            // reference is dropped.
            this.CurrAreaManager.Clear();
            this.CurrAreaManager = null;
            this.CurrentGraph = null;
            this.Transform = null;
            this.RoadBlocks = null;
            // Road blocks and sacks are reset too, so a caller has to supply them again before the
            // next load.
            this.ResourceSacks = null;
        }
        #endregion
        internal AreaManager CurrAreaManager;
        internal Graph CurrentGraph;

        /// <summary>
        /// Гейм-объект с картой, которая, собственно, сейчас на сцене.
        /// </summary>
        internal Transform Transform;

        public Tile[] RoadBlocks;

        public RaidResourceSack[] ResourceSacks;

        /// <summary>
        /// Leaves an empty array rather than null, so later reads of ResourceSacks see zero sacks.
        /// </summary>
        public void ClearResourceSacks()
        {
            ResourceSacks = new RaidResourceSack[0];
        }

        /// <summary>
        /// Gives each sack from the production manager a random resource layout type, then stores
        /// the collection's sack array. Placement in the scene happens separately in
        /// LoadResourceSacks.
        /// </summary>
        public void GenerateResourceSacks()
        {
            RaidResourceSacksCollection raidResourceSacksCollection = ResourceProductionManager.Instance.GetRaidResourceSacksCollection();
            SyncAssetCollection resourceLayoutsCollection = SyncAssetCollections.ResourceLayouts;

            for (int j = 0, sacksCount = raidResourceSacksCollection.Count; j < sacksCount; j++)
            {
                RaidResourceSack sack = raidResourceSacksCollection[j];
                sack.LayoutType = resourceLayoutsCollection.Random().Type;
            }

            ResourceSacks = raidResourceSacksCollection.GetResourceSacks();
        }

        /// <summary>
        /// Places the given sacks, not the ResourceSacks field; a null array returns at once.
        /// </summary>
        public void LoadResourceSacks(RaidResourceSack[] resourceSacks)
        {
            if (resourceSacks == null)
                return;

            SyncAssetCollection resourceLayoutsCollection = SyncAssetCollections.ResourceLayouts;

        	for (int j = 0, length = resourceSacks.Length; j < length; j++) {				
        		var sack = resourceSacks[j];
                // A sack is skipped with an error when its layout asset, its prefab or the
                // prefab's RaidResourcesLayoutComponent is missing, and the remaining sacks still
                // load.
                SyncAsset sackAsset = resourceLayoutsCollection.GetItem(sack.LayoutType);
                if (sackAsset == null) {
                    Debug.LogError(string.Format("Item {0} not found in ResourceLayouts collection!", sack.LayoutType));
                    continue;
                }

                GameObject prefab = sackAsset.RunnerPrefab;
				if (prefab == null) {
                    Debug.LogError(string.Format("Prefab not found for {0}!", sack.LayoutType));
                    continue;
				}

				var layoutComponent = prefab.GetComponent<Mechanics.Raid.ResourceGathering.Layouts.RaidResourcesLayoutComponent>();
				if (layoutComponent == null) {
                    Debug.LogError(string.Format("RaidResourcesLayoutComponent not found on {0}!", prefab.name), prefab);
					continue;
				}

				var layout = layoutComponent.Layout;
				// The instance is parented to the current map transform, given the sack's world
				// position and rotation, and registered in the area manager at the sack's grid
				// position.
				var resource = RaidResourcesPrefabsListComponent.Instance.CreateInstance(layout, sack.ResourceType, sack.ResourceAmount, sack.OwnerClientId, sack.OwnerCatalogId);
				resource.transform.parent = this.Transform;

				resource.transform.position = sack.Position.RealPosition();
				resource.transform.rotation = sack.Rotation.RealRotation();

                CurrAreaManager.Add(resource, sack.Position);
			}
        }

        /// <summary>
        /// Delegates to the area manager, so a map must have been loaded first.
        /// </summary>
        public void RearmTraps()
        {
            this.CurrAreaManager.RearmTraps();
        }

		public void ForceActiveArea(IntVector2 pos) {
			this.CurrAreaManager.ForceActiveArea(pos);
		}

		public void ActiveArea(IntVector2 pos) {
			// With no loaded map the request is ignored instead of reaching the area manager.
			if (this.CurrAreaManager != null) {
				this.CurrAreaManager.ActiveArea(pos);
			}
		}

        /// <summary>
        /// The public overloads parent the new object to the map transform stored by LoadMap.
        /// </summary>
        public GameObject Create(Structure tile, UnityEngine.Object prefab) {
        	return Create(tile, prefab, this.Transform);
        }

        public GameObject Create(Tile tile, UnityEngine.Object prefab) {
            return Create(tile, prefab, this.Transform);
        }

        private static GameObject Create(Structure tile, UnityEngine.Object prefab, Transform transform) {
        	var pos = tile.Position.RealPosition();
            var rotation = tile.Rotation;
            // Straight tiles keep only rotation modulo 2, so rotation 3 becomes 1 and 2 becomes 0.
            // The layout offset below is taken for this reduced rotation.
            if (TileNameParser.IsStraightTile(tile.Type)) {
                rotation = (byte)(rotation % 2);
            }
            var quaternion = rotation.RealRotation();
            if (SyncAssetCollections.Layouts.Contains(tile.Type)) {
                var layout = SyncAssetCollections.Layouts.GetItem(tile.Type);
                var layoutOffset = layout.GetOffset(rotation);
                pos += layoutOffset.RealPosition();
            }
            else
            {
                // Without a layout the object is placed at the plain tile position, with only a
                // warning.
                Debug.LogWarning("Layout not found for " + tile.Type);
            }
            var instantiate = (GameObject)UnityEngine.Object.Instantiate(prefab, pos, quaternion);
			var go = instantiate.transform;
			go.parent = transform;
			// The instance is activated explicitly, so a prefab stored inactive still appears in
			// the scene.
			go.gameObject.SetActive(true);
            return instantiate;
        }

        private static GameObject Create(Tile tile, UnityEngine.Object prefab, Transform transform)
        {
            // The tile is wrapped in a Structure so both input types share one placement path.
            return RaidMapLoader.Create(new Structure(tile), prefab, transform);
        }
    }

}

/*
 * Keeps the client's record of the player's buildings and the town hall level, and keeps that
 * record in step with the map, BuildingsManager and the server. The record has three lists:
 * Progress for buildings under construction or upgrade, Finished for completed ones and Damaged
 * for damaged ones. Start subscribes handlers to repository loading, the edit controller, player
 * updates and building network responses, and Stop removes the same handlers. ReadInstance fills
 * the lists from loaded instance data. StartUpgrade, FinishBuilding, CancelUpgrade and the
 * edit-mode handlers change the lists locally first, then push them to BuildingsManager and send
 * the matching request through NetworkLogic. Edit sessions collect new objects and significant
 * actions, and a kept deactivation packs them into one multi-build request, sent at once or after
 * a short per-frame countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Contexts;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Model;
using SollaRix.Client.Mechanics.Buildings;
using SollaRix.Client.Mechanics.Buildings.RuinedStructures;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.MapFormats.v4;
using SollaRix.Services.Enums.TowerBuildings;
using System.Collections;
using SollaRix.Client.Analytics;
using UnityEngine;

namespace SollaRix.Client.Network.Scenarios
{
    /// <summary>
    /// Used through the shared Instance; Start and Stop are explicit interface members, so they can
    /// only be called through INetworkScenario.
    /// </summary>
    public sealed class BuildingProcessScenario : INetworkScenario
    {
        /// <summary>
        /// Seconds that UpdateSaveMapTimer counts down with Time.deltaTime before it sends the
        /// packed actions, after a deactivation that added no new objects.
        /// </summary>
        private const float SaveMapDelayTime = 1f;

        /// <summary>
        /// Shared instance; the class's own code also reads TownHallLevel through it.
        /// </summary>
        public static readonly BuildingProcessScenario Instance = new BuildingProcessScenario();

        /// <summary>
        /// Lookups in these lists are linear by client id, and the first match wins. Methods move
        /// an entry between Progress and Finished by removing it from one list and adding a new
        /// container to the other.
        /// </summary>
        public readonly List<TBDevContainer> Progress = new List<TBDevContainer>();
        /// <summary>
        /// Keyed by TowerBuildingClientId; TowerBuildingServerId holds the catalog id of the
        /// building's current level.
        /// </summary>
        public readonly List<TbBuiltContainer> Finished = new List<TbBuiltContainer>();
        /// <summary>
        /// Rebuilt by ReadInstance from the damaged client ids; CancelUpgrade drops an entry when
        /// it removes a construction.
        /// </summary>
        public readonly List<StructureDamageState> Damaged = new List<StructureDamageState>();
        /// <summary>
        /// NewObject actions from the current edit session, cleared on activation and at the end of
        /// a kept deactivation; a reverted session leaves them until the next activation.
        /// </summary>
        private readonly List<NewObject> _newObjectsEdit = new List<NewObject>();
        /// <summary>
        /// Significant edit actions waiting to be sent; Pack empties this list when it builds a
        /// request from it.
        /// </summary>
        private readonly List<EditActionBase> _significantActions = new List<EditActionBase>();


        /// <summary>
        /// Raised when finishing or cancelling changes TownHallLevel, when ReadInstance finds a
        /// different level, and by ValidateTownHallLevel on a mismatch; Stop clears every
        /// subscriber.
        /// </summary>
        public event Action TownHallLevelChanged;
		
		/// <summary>
		/// Raised by StartUpgrade when an upgrade of a non-instant type begins and its tile is
		/// found in the active player map context.
		/// </summary>
		public event global::System.Action<TileComponent> BuildingStarted;

		/// <summary>
		/// Raised by FinishBuilding, by the instant tile and trap upgrades in StartUpgrade, and for
		/// instant types placed in edit mode.
		/// </summary>
		public event global::System.Action<TileComponent> BuildingFinished;

		/// <summary>
		/// Raised only when an upgrade, not a construction, is cancelled and its tile is found in
		/// the active player map context.
		/// </summary>
		public event global::System.Action<TileComponent> BuildingCanceled;

        /// <summary>
        /// Per-frame activity that runs UpdateSaveMapTimer; each deactivation without new objects
        /// stops the previous one and replaces it.
        /// </summary>
        private IGameLogicActivity _delayBuildActivity;

        /// <summary>
        /// Remaining countdown in seconds, reset to SaveMapDelayTime and reduced each frame by
        /// Time.deltaTime.
        /// </summary>
        private float _delayBuildTimeRemains;

        /// <summary>
        /// Every subscription here has a matching removal in Stop.
        /// </summary>
        void INetworkScenario.Start()
        {
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
            EditController.Instance.Activated += EditControllerOnActivated;
            EditController.Instance.ProcessEditAction += EditControllerOnProcessEditAction;
			EditController.Instance.Deactivated += EditControllerOnDeactivated;
            PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;
            NetworkLogic.Instance.Buildings.BuildStartResponse += OnBuildStartResponse;
            NetworkLogic.Instance.Buildings.BuildFinishResponse += OnFinishBuildComplete;
            NetworkLogic.Instance.Buildings.HarvestResponse += OnHarvestComplete;
            NetworkLogic.Instance.Buildings.MultiBuildStartResponse += OnMultiBuildStartResponse;
            NetworkLogic.Instance.Buildings.CancelUpgradeResponse += OnCancelUpgradeResponse;
        }

        /// <summary>
        /// Removes the handlers added in Start.
        /// </summary>
        void INetworkScenario.Stop()
        {
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
            EditController.Instance.Activated -= EditControllerOnActivated;
			EditController.Instance.ProcessEditAction -= EditControllerOnProcessEditAction;
			EditController.Instance.Deactivated -= EditControllerOnDeactivated;
            PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
            NetworkLogic.Instance.Buildings.BuildStartResponse -= OnBuildStartResponse;
            NetworkLogic.Instance.Buildings.BuildFinishResponse -= OnFinishBuildComplete;
            NetworkLogic.Instance.Buildings.HarvestResponse -= OnHarvestComplete;
            NetworkLogic.Instance.Buildings.MultiBuildStartResponse -= OnMultiBuildStartResponse;
            NetworkLogic.Instance.Buildings.CancelUpgradeResponse -= OnCancelUpgradeResponse;

            // Clearing the event drops the subscribers outside this class too, and Start does not
            // add them back.
            TownHallLevelChanged = null;
        }

        /// <summary>
        /// Reads PlayerModel.Instance.Resources on each access until it gets a non-null value, then
        /// keeps that value.
        /// </summary>
        private IPlayerResources Resources
        {
            get { return resources ?? (resources = PlayerModel.Instance.Resources); }
        }

        private IPlayerResources resources;

        /// <summary>
        /// Copied into the next packed build request and set back to false right after, so a true
        /// value affects only one request.
        /// </summary>
        [Obsolete("Remove this fucking property.")]
        public bool ReplenishMissingResources { get; set; }

        /// <summary>
        /// Set to -1 by ReadInstance when no town hall is found. For a town hall that exists only
        /// in Progress, it is one below the level being built.
        /// </summary>
        public int TownHallLevel { get; private set; }

        /// <summary>
        /// Returns the first Finished entry whose TowerBuildingClientId matches, or null when none
        /// does.
        /// </summary>
        public TbBuiltContainer GetFinished(int clientId)
        {
            var list = Finished;
            TbBuiltContainer result = null;
            if (list != null)
            {
                for (int i = 0, n = list.Count; i < n; i++)
                {
                    TbBuiltContainer finished = list[i];
                    if (finished.TowerBuildingClientId == clientId)
                    {
                        result = finished;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first Progress entry whose ClientId matches, or null when none does.
        /// </summary>
        public TBDevContainer GetProcess(int clientId)
        {
            var list = Progress;
            TBDevContainer result = null;
            if (list != null)
            {
                for (int i = 0, n = list.Count; i < n; i++)
                {
                    TBDevContainer dev = list[i];
                    if (dev.ClientId == clientId)
                    {
                        result = dev;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Skips null entries and returns null when no damage state has this client id.
        /// </summary>
        public StructureDamageState GetDamage(int clientId)
        {
            for (int i = 0, n = Damaged.Count; i < n; i++)
            {
                StructureDamageState item = Damaged[i];
                if (item != null && item.ClientId == clientId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Null when the catalog has no town hall at TownHallLevel, for example while TownHallLevel
        /// is -1.
        /// </summary>
        public TbCatalogItemContainer GetTownHallCatalogItemContainer()
        {
            return
                ReferenceDataScenario.Instance.Catalog.FirstOrDefault(
                    i => i.TowerBuildingType == TbTypes.TownHall && i.Level == TownHallLevel);
        }

        /// <summary>
        /// Changes the local lists and the map at once, sends analytics, then sends the upgrade
        /// request last. The server therefore receives the request only after local state already
        /// shows the upgrade.
        /// </summary>
        public void StartUpgrade(int catalogId, int clientId, bool replenish = false)
        {
            // catalogId is the current level; its NextLevelId gives the catalog entry of the
            // target level.
            var lastBuilding = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);

            var nextItem = ReferenceDataScenario.Instance.GetCatalogItem(lastBuilding.NextLevelId);

            // While an upgrade request for this client id is still waiting for a response, the
            // call changes nothing and sends nothing.
            if (NetworkLogic.Instance.Buildings.AwaitingResponseForUpgrade(clientId))
            {
                return;
            }

            // These four types upgrade at once. The entry stays in Finished with only its server
            // id moved to the next level, and the tile is reported finished straight away.
            if (lastBuilding.TowerBuildingType == TbTypes.StraightTile ||
                     lastBuilding.TowerBuildingType == TbTypes.LTurnTile ||
                     lastBuilding.TowerBuildingType == TbTypes.TTurnTile ||
                     lastBuilding.TowerBuildingType == TbTypes.Trap)
            {
                
                var finished = GetFinished(clientId);

                finished.TowerBuildingServerId = nextItem.TowerBuildingId;
                var tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(finished.TowerBuildingClientId);
                BuildingFinished.SafeInvoke(tileComponent);
                UpdatePlayerMap(clientId, nextItem.TowerBuildingId);
            }
            else
            {
                var finished = GetFinished(clientId);
                // When the building is not in Finished, no local entry changes, but the analytics
                // event, boost reset and network request below still run.
                if (finished != null)
                {
                    // Other types move from Finished to Progress as a fresh Upgrade
                    // operation, with zero elapsed time and the next level's full build time.
                    var tb = new TBDevContainer
                    {
                        Position = finished.Position,
                        Rotation = finished.Rotation,
                        Amount = finished.Amount,
                        ClientId = finished.TowerBuildingClientId,
                        TowerBuildingId = nextItem.TowerBuildingId,
                        BuildTimeElapsed = TimeSpan.Zero,
                        BuildTimeRemains = nextItem.BuildTime,
                        TbOperation = TbOperations.Upgrade
                    };

                    Finished.Remove(finished);
                    Progress.Add(tb);

                    // The tile's catalog id and title are changed only when the player map context
                    // is active and a map container is loaded.
                    if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive()
                        && PlayerMapLoader.Instance.MapContainer != null)
                    {
                        var component = PlayerMapLoader.Instance.MapContainer.TileComponent(clientId);
                        if (component != null)
                        {
                            component.CatalogId = nextItem.TowerBuildingId;
                            component.Type = nextItem.Title;
                            BuildingStarted.SafeInvoke(component);
                        }
                    }

                }
            }

            // BuildOrder_Index is the sum of the catalog levels of the map's tiles, leaving out
            // resource sacks, road blocks and tiles without a catalog entry. For example, tiles at
            // levels 1, 2 and 2 plus a road block give 5. A tile already switched to its next
            // level above counts at that level.
            var buildedComps = PlayerMapLoader.Instance.MapContainer;
            int update = 0;
            foreach (var comp in buildedComps.TileComponents)
            {
                if (comp.TileType == TileType.ResourceSack
                        || comp.TileType == TileType.RoadBlock)
                {
                    continue;
                }
                var catItem = ReferenceDataScenario.Instance.GetCatalogItem(comp.CatalogId);
                if (catItem != null)
                {
                    update += catItem.Level;
                }

            }

			Statistics.Instance.SendEvent(StatisticsEvents.Process_Start, new Dictionary<string, string>
            {
                { "Building_Name", nextItem.Name},
                { "Building_Id", nextItem.Title },
                { "Building_Level", nextItem.Level.ToString()},
                { "BuildOrder_Index", update.ToString()},
                { "TH_Level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
                { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()}
            });

			// Order matters: the boost is reset and the changed lists are pushed to
			// BuildingsManager before the server request is sent.
			BoostProcessScenario.Instance.ResetBoost(clientId);
            BuildingsManager.Instance.UpdatePlayerData(Finished, Progress, Damaged, null);
            NetworkLogic.Instance.Buildings.Upgrade(catalogId, clientId, replenish);
        }

        /// <summary>
        /// FinishBuilding moves a dev container to Finished and marks it Ok. A town hall also
        /// updates TownHallLevel and raises TownHallLevelChanged.
        /// </summary>
        public void FinishBuilding(TBDevContainer dev)
        {
            if (dev == null)
            {
                Debug.LogError("BuildingProcessScenario->FinishBuilding: TBDevContainer is null!");
                return;
            }

            // The catalog entry is for the level that was being built, so the Finished entry
            // records the new level and its type.
            var catalog = ReferenceDataScenario.Instance.GetCatalogItem(dev.TowerBuildingId);

            var finished = new TbBuiltContainer
            {
                Position = dev.Position,
                Rotation = dev.Rotation,
                Amount = dev.Amount,
                TowerBuildingClientId = dev.ClientId,
                TowerBuildingServerId = dev.TowerBuildingId,
                ResourceType = catalog.ResourceType,
                TbType = catalog.TowerBuildingType,
                OpResult = OperationResult.Ok
            };

            // The dev container leaves Progress and a new container takes its place in Finished,
            // so the client id ends up in only one of the two lists.
            Progress.Remove(dev);
            Finished.Add(finished);

            // The map and BuildingsManager are refreshed only in the player map context, but the
            // town hall update and BuildingFinished below run in any context.
            if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                UpdatePlayerMap(dev.ClientId, dev.TowerBuildingId);
                BuildingsManager.Instance.UpdateData(Finished, Progress, Damaged, null);
            }

            if (finished.TbType == TbTypes.TownHall)
            {
                TownHallLevel = catalog.Level;
                TownHallLevelChanged.SafeInvoke();
            }
            // The tile is only looked up when a map container is loaded.
            var finishedMap = PlayerMapLoader.Instance.MapContainer;
            var tileComponent = finishedMap != null ? finishedMap.TileComponent(finished.TowerBuildingClientId) : null;
            if (tileComponent != null)
                BuildingFinished.SafeInvoke(tileComponent);
        }

        /// <summary>
        /// Finishes locally before the server is asked. If no Progress entry exists, FinishBuilding
        /// logs an error and returns, but the request is still sent.
        /// </summary>
        public void InstantFinishBuilding(int catalogId, int clientId)
        {
            FinishBuilding(GetProcess(clientId));
            NetworkLogic.Instance.Buildings.InstantFinishBuilding(catalogId, clientId);
        }

        /// <summary>
        /// catalogId is the level being built or upgraded to, so item is the cancelled level. A
        /// construction is removed completely, while an upgrade falls back to the previous level.
        /// </summary>
        public void CancelUpgrade (int catalogId, int clientId)
        {
            var tb = GetProcess(clientId);
            if (tb == null)
            {
                Debug.LogError("Not found dev container for " + clientId);
                return;
            }

            // The same item sets the analytics fields and the refund in both branches.
            var item = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);

            // BuildOrder_Index here adds the cancelled item's level once for each tile on the map.
            // For example, 10 tiles and a level 3 item give 30.
            var buildedComps = PlayerMapLoader.Instance.MapContainer;
			int update = 0;
			foreach (var comp in buildedComps.TileComponents)
			{
				update += ReferenceDataScenario.Instance.GetCatalogItem(catalogId).Level;
			}

			Statistics.Instance.SendEvent(StatisticsEvents.Cancel_Build, new Dictionary<string, string>
					{
						{ "Building_Name", item.Name},
						{ "Building_Id", item.Title },
						{ "Building_Level", item.Level.ToString()},
						{ "BuildOrder_Index", update.ToString()},
						{ "TH_Level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
						{ "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()}
					});

            // A cancelled construction leaves Progress and Damaged, and its tile is deleted from
            // the map through the edit controller.
            if (tb.TbOperation == TbOperations.Construction)
            {
                // Half the price is refunded with integer division. For example, a price of 125
                // returns 62.
                if (Resources != null)
                {
                    Resources.Add(item.BuildPriceResourceType, item.BuildPrice / 2);
                }

                Progress.Remove(tb);

                var buildingDamage = GetDamage(tb.ClientId);

                if (buildingDamage != null)
                {
                    Damaged.Remove(buildingDamage);
                }

                // The edit controller is activated on the loaded map if needed, the tile is
                // deleted, and the controller is deactivated keeping changes only when
                // ChangesValid is true.
                if (PlayerMapLoader.Instance.MapContainer != null)
                {
                    var controller = EditController.Instance;
                    if (!controller.Active)
                    {
                        controller.Activate(PlayerMapLoader.Instance.MapContainer);
                    }
                    controller.Delete(controller.MapContainer.TileComponent(tb.ClientId));
                    if (controller.ChangesValid)
                    {
                        controller.Deactivate(false);
                    }
                    // The map after the deletion is converted to the server format, stored as the
                    // player map and reloaded.
                    var server = MapConverter.Convert(PlayerMapLoader.Instance.MapContainer);
                    PlayerIdentityScenario.Instance.UpdatePlayerMap(server);
                    MapManager.Instance.LoadMapChanged(server);
                }
            }
            else
            {
                // The previous level becomes the Finished entry again, at the same position,
                // rotation and amount as the cancelled upgrade.
                var prevTB = item.GetPrevLevel();

                var replacedWith = new TbBuiltContainer
                {
                    Position = tb.Position,
                    Rotation = tb.Rotation,
                    Amount = tb.Amount,
                    TowerBuildingClientId = clientId,
                    TowerBuildingServerId = prevTB.TowerBuildingId,
                    ResourceType = item.ResourceType,
                    TbType = item.TowerBuildingType
                };

                if (Resources != null)
                {
                    // The refund is paid in the cancelled level's resource type, and the amount is
                    // half the price of the cancelled level.
                    Resources.Add(item.BuildPriceResourceType, item.BuildPrice / 2);
                }

                Progress.Remove(tb);
                Finished.Add(replacedWith);

                // Goes through UpdatePlayerMap, so the tile's catalog id and title are set back
                // only when the player map context is active.
                UpdatePlayerMap(clientId, prevTB.TowerBuildingId);

                // Cancelling a town hall upgrade lowers TownHallLevel to the previous level and
                // raises TownHallLevelChanged.
                if (item.TowerBuildingType == TbTypes.TownHall)
                {
                    TownHallLevel = prevTB.Level;
                    TownHallLevelChanged.SafeInvoke();
                }

                if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
                {
                    var mapContainer = PlayerMapLoader.Instance.MapContainer;
                    if (mapContainer != null)
                    {
                        var component = mapContainer.TileComponent(clientId);
                        if (component != null)
                            BuildingCanceled.SafeInvoke(component);
                    }
                }
            }
            // Local lists are pushed to BuildingsManager before the cancel request is sent.
            BuildingsManager.Instance.UpdatePlayerData(Finished, Progress, Damaged, null);
            NetworkLogic.Instance.Buildings.CancelUpgrade(catalogId, clientId);
        }

        /// <summary>
        /// Overwrites the amount of a finished building; client ids that are unknown or only in
        /// Progress are ignored.
        /// </summary>
        [Obsolete("Use IPlayerResources")]
        public void SetResourceAmount(int clientId, int resourceAmount)
        {
            var res = GetFinished(clientId);
            
            if (res == null)
            {
                return;
            }

            res.Amount = resourceAmount;
        }

        /// <summary>
        /// Sums Capacity over GatherStorageState. For example, storages of 1000 and 500 plus a town
        /// hall gold capacity of 2000 give 3500 for gold.
        /// </summary>
        [Obsolete("Use IPlayerResources")]
        public int GetTotalCapacity(ResourceTypes resourceTypes)
        {
            var storages = GatherStorageState(resourceTypes);
            int quantity = 0;
            for (int i = 0, n = storages.Count; i < n; i++)
            {
                ResourceStorageState s = storages[i];
                quantity += s.Capacity;
            }
            return quantity;
        }

        /// <summary>
        /// Sums Quantity over the same storage states, including the player's gold or mana held by
        /// the town hall.
        /// </summary>
        [Obsolete("Use IPlayerResources")]
        public int GetResourceAmount(ResourceTypes resourceTypes)
        {
            var storages = GatherStorageState(resourceTypes);

            int quantity = 0;
            for (int i = 0, n = storages.Count; i < n; i++)
            {
                ResourceStorageState s = storages[i];
                quantity += s.Quantity;
            }
            return quantity;
        }

        /// <summary>
        /// Checks the first town hall in Progress and then the first in Finished, raising
        /// TownHallLevelChanged for each mismatch, so the event can be raised twice. TownHallLevel
        /// itself is not changed. For example, with TownHallLevel 3 and an upgrade to 4 in
        /// Progress, the event is raised.
        /// </summary>
        public void ValidateTownHallLevel()
        {
            foreach (TBDevContainer p in Progress)
            {
                var item = ReferenceDataScenario.Instance.GetCatalogItem(p.TowerBuildingId);

                if (item.TowerBuildingType == TbTypes.TownHall)
                {
                    if (TownHallLevel != item.Level)
                    {
                        TownHallLevelChanged.SafeInvoke();
                    }

                    break;
                }
            }

            foreach (TbBuiltContainer f in Finished)
            {
                var item = ReferenceDataScenario.Instance.GetCatalogItem(f.TowerBuildingServerId);

                if (item.TowerBuildingType == TbTypes.TownHall)
                {
                    if (TownHallLevel != item.Level)
                    {
                        TownHallLevelChanged.SafeInvoke();
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Lists the storages of one resource type. Buildings under construction are skipped, and
        /// upgrading ones count with their previous level's capacity. Returns an empty list when no
        /// player is loaded.
        /// </summary>
        public IList<ResourceStorageState> GatherStorageState(ResourceTypes resourceType)
        {
            var storages = new List<ResourceStorageState>();
            if (PlayerIdentityScenario.Instance.Player == null)
            {
                return storages;
            }

            if (Progress != null)
            {
                foreach (TBDevContainer process in Progress)
                {
                    if (process.TbOperation == TbOperations.Construction)
                    {
                        continue;
                    }

                    // An upgrading entry's TowerBuildingId is its target level, so GetPrevLevel
                    // gives the level still in use.
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(process.TowerBuildingId).GetPrevLevel();
                    if (item.ResourceType == resourceType && item.IsStorage())
                    {
                        storages.Add(new ResourceStorageState
                        {
                            Id = process.ClientId,
                            Quantity = process.Amount,
                            Capacity = item.ResourceCapacity,
                            ResourceType = item.ResourceType
                        });
                    }

                    // A town hall adds one entry taken from the player's gold or mana, not from
                    // the container's Amount.
                    if (item.TowerBuildingType == TbTypes.TownHall)
                    {
                        SetTHQuantity(resourceType, process.ClientId, storages);
                    }
                }
            }

            if (Finished != null)
            {
                foreach (TbBuiltContainer finished in Finished)
                {
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(finished.TowerBuildingServerId);
                    if (item.ResourceType == resourceType && item.IsStorage())
                    {
                        storages.Add(new ResourceStorageState
                        {
                            Id = finished.TowerBuildingClientId,
                            Quantity = finished.Amount,
                            Capacity = item.ResourceCapacity,
                            ResourceType = item.ResourceType
                        });
                    }

                    // Finished buildings use their current catalog level directly.
                    if (item.TowerBuildingType == TbTypes.TownHall)
                    {
                        SetTHQuantity(resourceType, finished.TowerBuildingClientId, storages);
                    }
                }
            }

            return storages;
        }

        /// <summary>
        /// Writes quantities from GatherStorageState results back. Finished is searched before
        /// Progress, and ids found in neither list are ignored.
        /// </summary>
        public void ApplyStorageState(IList<ResourceStorageState> storages, ResourceTypes resourceType)
        {
            for (int i = 0; i < storages.Count; i++)
            {
                ResourceStorageState storage = storages[i];

                var finished = GetFinished(storage.Id);
                if (finished != null)
                {
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(finished.TowerBuildingServerId);
                    // The town hall's quantity goes to the player's gold or mana, not to the
                    // container's Amount.
                    if (item.TowerBuildingType == TbTypes.TownHall)
                    {
                        RetrieveTHResource(resourceType, storage.Quantity);
                    }
                    else
                    {
                        finished.Amount = storage.Quantity;
                    }
                    continue;
                }

                var process = GetProcess(storage.Id);
                if (process != null)
                {
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(process.TowerBuildingId);
                    if (item.TowerBuildingType == TbTypes.TownHall)
                    {
                        RetrieveTHResource(resourceType, storage.Quantity);
                    }
                    else
                    {
                        process.Amount = storage.Quantity;
                    }
                }
            }
        }

        /// <summary>
        /// Each edit session starts with an empty list of new objects.
        /// </summary>
        private void EditControllerOnActivated(EditController editController, MapContainer mapContainer)
		{
            _newObjectsEdit.Clear();
		}

        private void EditControllerOnProcessEditAction(EditActionBase editAction)
        {
            // Significant actions wait here for Pack, which turns new and moved objects into
            // request entries.
            if (editAction.IsSignificant)
            {
                _significantActions.Add(editAction);
            }

            // New objects are collected for the deactivation handler, which adds them to the local
            // lists.
            var newObject = editAction as NewObject;
            if (newObject != null)
            {
                _newObjectsEdit.Add(newObject);
            }

            // A piece deleted in edit mode leaves the lists and the server as a cancelled one does
            // (CancelUpgrade takes a construction out of the lists before it deletes the piece).
            var component = editAction.TileComponent;
            if (editAction is DeleteObject && (GetFinished(component.Id) != null || GetProcess(component.Id) != null))
            {
                Finished.Remove(GetFinished(component.Id));
                Progress.Remove(GetProcess(component.Id));
                NetworkLogic.Instance.Buildings.CancelUpgrade(component.CatalogId, component.Id);
            }
        }

        /// <summary>
        /// A reverted session returns at once: lists, map and server are left as they were, and the
        /// collected actions stay until later.
        /// </summary>
        private void EditControllerOnDeactivated(EditController editController, bool revertChanges)
		{
			if (revertChanges)
			{
				return;
			}

            // changed becomes true as soon as any new object exists, even if its catalog item is
            // missing below.
            var changed = false;
            foreach (var newObject in _newObjectsEdit)
            {
                changed = true;
                var component = newObject.TileComponent;

                var item = ReferenceDataScenario.Instance.GetCatalogItem(component.CatalogId);
                // A tile without a catalog entry is logged and left out of the lists and
                // analytics, but it still counts as a change.
                if (item == null)
                {
                    Debug.LogError("Catalog item not found for " + component.Type, component);
                    continue;
                }


                // BuildOrder_Index is computed as in StartUpgrade: catalog levels summed over the
                // loaded map's tiles, leaving out resource sacks and road blocks.
                var buildedComps = PlayerMapLoader.Instance.MapContainer;
				int update = 0;
				foreach (var comp in buildedComps.TileComponents)
                {
                    if (comp.TileType == TileType.ResourceSack 
                        || comp.TileType == TileType.RoadBlock)
                    {
                        continue;
                    }
                    var catItem = ReferenceDataScenario.Instance.GetCatalogItem(comp.CatalogId);
                    if (catItem != null)
                    {
                        update += catItem.Level;
                    }
                        
                }

				Statistics.Instance.SendEvent(StatisticsEvents.Start_Process_Build, new Dictionary<string, string>
					{
						{ "Building_Name", item.Name},
						{ "Building_Id", item.Title },
                        { "Building_Level", item.Level.ToString()},
                        { "BuildOrder_Index", update.ToString()},
                        { "TH_Level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
                        { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()}
					});

                // A tavern also sends a purchase event; F0 formats the price with no decimals, so
                // 250 becomes "250".
                if (item.TowerBuildingType == TbTypes.Tavern)
                {
                    Statistics.Instance.SendEvent(StatisticsEvents.Buy_ChampionHallLevel1, new Dictionary<string, string>
                        {
                            { "Item", item.Title },
                            { "Cost", item.BuildPrice.ToString("F0") },
                            { "Amount", 1.ToString() },

                            { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() },
                            { "TH_Level", Instance.TownHallLevel.ToString() }
                        });
                }

                // The instant types from StartUpgrade are added straight to Finished. All others
                // start as Construction in Progress with zero resources.
                if (item.TowerBuildingType != TbTypes.StraightTile
                    && item.TowerBuildingType != TbTypes.LTurnTile
                    && item.TowerBuildingType != TbTypes.TTurnTile
                    && item.TowerBuildingType != TbTypes.Trap)
                {
                    Progress.Add(new TBDevContainer
                    {
                        Position = component.Position,
                        Rotation = component.Rotation,
                        Amount = 0,
                        TowerBuildingId = item.TowerBuildingId,
                        ClientId = (int)component.Id,
                        BuildTimeElapsed = TimeSpan.Zero,
                        BuildTimeRemains = item.BuildTime,
                        TbOperation = TbOperations.Construction
                    });
                }
                else
                {
                    var container = new TbBuiltContainer
                    {
                        Position = component.Position,
                        Rotation = component.Rotation,
                        Amount = 0,
                        TowerBuildingClientId = (int)component.Id,
                        TowerBuildingServerId = item.TowerBuildingId,
                        TbType = item.TowerBuildingType,
                        ResourceType = item.ResourceType
                    };
                    Finished.Add(container);
                    BuildingFinished.SafeInvoke(component);
                }
            }

            // After the lists are updated, the city buildings are refreshed, then the loaded map
            // is converted, stored as the player map and reloaded.
            RiggersManager.Instance.UpdateCityBuildings();

            var map = MapConverter.Convert(PlayerMapLoader.Instance.MapContainer);
            PlayerIdentityScenario.Instance.UpdatePlayerMap(map);
            MapManager.Instance.LoadMapChanged(map);

            // With new objects, the bill is updated and the packed actions are sent at once; the
            // packed moves are also copied into the local containers.
            if (changed)
            {
                PlayerIdentityScenario.Instance.UpdatePlayerBill();
                var package = Pack(_significantActions);
                package.ReplenishMissingResources = ReplenishMissingResources;
                ReplenishMissingResources = false;
                NetworkLogic.Instance.Buildings.Build(package);
                Apply(package.TBMoveContainers);
                _significantActions.Clear();
            }
            else
            {
                // Without new objects, sending waits for the countdown. Each such deactivation
                // stops the running timer and starts a new one, so deactivations at 0 and 0.6
                // seconds send once, at about 1.6 seconds.
                _delayBuildTimeRemains = SaveMapDelayTime;
                _delayBuildActivity.StopExecution();
                _delayBuildActivity = new RelayActivity
                {
                    Update = UpdateSaveMapTimer
                };
                _delayBuildActivity.StartExecution();
            }
            // Runs on both paths, after the lists have been changed for this session.
            BuildingsManager.Instance.UpdatePlayerData(Finished, Progress, Damaged, null);
            _newObjectsEdit.Clear();
        }

        /// <summary>
        /// Called once per frame by the relay activity. For example, at 60 frames per second the
        /// one-second delay runs out after about 60 calls.
        /// </summary>
        private void UpdateSaveMapTimer()
        {
            _delayBuildTimeRemains -= Time.deltaTime;

            if (_delayBuildTimeRemains > 0)
            {
                return;
            }

            // When the countdown ends, everything queued since the last send is packed, the
            // replenish flag is used once and reset, and the activity stops itself.
            var package = Pack(_significantActions);
            package.ReplenishMissingResources = ReplenishMissingResources;
            ReplenishMissingResources = false;
            NetworkLogic.Instance.Buildings.Build(package);
            _delayBuildActivity.StopExecution();

            // The packed moves are copied into the local Finished and Progress containers after
            // the request is sent.
            Apply(package.TBMoveContainers);
        }

        /// <summary>
        /// The map is reloaded when SyncServerData reports a change; the tile's catalog id and title
        /// are updated while the map context is active (a cancelled upgrade leaves the map's own
        /// entry unchanged, though the tile shows the level it was upgrading to).
        /// </summary>
        public void UpdatePlayerMap(int clientId, int catalogId)
        {
            MapUpdater.ValidateType(clientId, catalogId);
            if (MapUpdater.SyncServerData(PlayerIdentityScenario.Instance.PlayerMap))
            {
                var map = PlayerIdentityScenario.Instance.PlayerMap;
                MapManager.Instance.LoadMapChanged(map);
            }
            // The tile change depends only on the player map context and a loaded container, not
            // on whether the map was reloaded above.
            if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                var mapContainer = PlayerMapLoader.Instance.MapContainer;
                if (mapContainer != null)
                {
                    var component = mapContainer.TileComponent(clientId);
                    if (component != null)
                    {
                        component.CatalogId = catalogId;
                        component.Type = ReferenceDataScenario.Instance.GetCatalogItem(catalogId).Title;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reruns the player-update handler with the current player, which acts only in the player
        /// map context.
        /// </summary>
        [Obsolete]
        public void UpdateBuildingsManager()
        {
            OnPlayerUpdate(PlayerIdentityScenario.Instance.Player);
        }

        /// <summary>
        /// Only the instance data is used here; it replaces the building lists.
        /// </summary>
        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer design, InstanceDataRepositoryContainer instance)
        {
            ReadInstance(instance);
        }

        /// <summary>
        /// Replaces Progress and Finished with the instance arrays (null or empty arrays give empty
        /// lists), works out TownHallLevel, then rebuilds Damaged. Damaged comes last because it
        /// looks up the ids in the new lists.
        /// </summary>
        public void ReadInstance(InstanceDataRepositoryContainer instance)
        {
            Progress.Clear();
            if (instance.ProgressBuildings != null && instance.ProgressBuildings.Length > 0)
            {
                Progress.AddRange(instance.ProgressBuildings);
            }


            Finished.Clear();
            if (instance.FinishedBuildings != null && instance.FinishedBuildings.Length > 0)
            {
                Finished.AddRange(instance.FinishedBuildings);
            }

            // The town hall level comes from the first finished town hall; failing that, from the
            // first in-progress one minus one; failing both, it is -1.
            ReferenceDataScenario design = ReferenceDataScenario.Instance;

            int oldTownHallLevel = TownHallLevel;

            TownHallLevel = -1;

            foreach (TbBuiltContainer finished in Finished)
            {
                TbCatalogItemContainer container = design.GetCatalogItem(finished.TowerBuildingServerId);

                if (container != null && container.TowerBuildingType == TbTypes.TownHall)
                {
                    TownHallLevel = container.Level;
                    break;
                }
            }

            if (TownHallLevel < 0)
            {
                foreach (TBDevContainer p in Progress)
                {
                    TbCatalogItemContainer prepeared = design.GetCatalogItem(p.TowerBuildingId);

                    if (prepeared != null && prepeared.TowerBuildingType == TbTypes.TownHall)
                    {
                        // A town hall in Progress is at its target level, so the level in use is
                        // one lower. An upgrade to 5 gives 4, and a construction of level 1 gives
                        // 0.
                        TownHallLevel = prepeared.Level - 1;
                        break;
                    }
                }
            }

            // The event is raised only when a town hall was found and its level differs from the
            // one before this read.
            if (TownHallLevel < 0)
            {
                Debug.LogError("TownHall not found");
            }
            else if (TownHallLevel != oldTownHallLevel)
            {
                TownHallLevelChanged.SafeInvoke();
            }

            Damaged.Clear();

            // Each damaged id is matched in Finished first, then in Progress; ids found in neither
            // are skipped. CatalogId comes from the matching entry.
            if (instance.DamagedStructuresListContainer.DamagedBuildingsClientIds != null &&
                instance.DamagedStructuresListContainer.DamagedBuildingsClientIds.Count > 0)
            {
                foreach (var id in instance.DamagedStructuresListContainer.DamagedBuildingsClientIds)
                {
                    var damaged = GetFinished(id);
                    if (damaged != null)
                    {
                        Damaged.Add(new StructureDamageState
                        {
                            ClientId = id,
                            CatalogId = damaged.TowerBuildingServerId,
                            IsDamaged = true
                        });
                        continue;
                    }

                    var prepeared = GetProcess(id);
                    if (prepeared != null)
                    {
                        Damaged.Add(new StructureDamageState
                        {
                            ClientId = id,
                            CatalogId = prepeared.TowerBuildingId,
                            IsDamaged = true
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only an Error result is acted on, by restarting through PlayerIdentityScenario; the
        /// lists were already changed before the request was sent.
        /// </summary>
        private void OnBuildStartResponse(TBDevProccesContainer container)
        {
            if (container.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        /// <summary>
        /// Same handling for the multi-build request sent on edit deactivation or by the save
        /// timer.
        /// </summary>
        private void OnMultiBuildStartResponse(TbMultiDevProcessContainer container)
        {
            if (container.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        /// <summary>
        /// Same handling for cancel requests from CancelUpgrade and from deletes in edit mode.
        /// </summary>
        private void OnCancelUpgradeResponse(TBDevProccesContainer container)
        {
            if (container.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        /// <summary>
        /// On any result other than Ok, the whole application restarts.
        /// </summary>
        private void OnFinishBuildComplete(TBDevProccesContainer container)
        {
            if (container.OpResult != OperationResult.Ok)
            {
                Debug.LogError("OnFinishBuildComplete: " + container.DebugMessage);
                global::SollaRix.Scripts.ApplicationController.Instance.Restart();
                return;
            }

            // Acts only if a Progress entry exists and is building the reported catalog id. When
            // FinishBuilding has already moved the entry locally, nothing changes here.
            var progress = GetProcess(container.ClientId);
            if (progress != null && progress.TowerBuildingId == container.TowerBuildingCatalogId)
            {
                var finished = GetFinished(container.ClientId);

                // An existing Finished entry with this client id is reused and overwritten, so the
                // id is never added twice.
                if (finished == null)
                {
                    finished = new TbBuiltContainer();
                    Finished.Add(finished);
                }

                var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(container.TowerBuildingCatalogId);

                finished.Position = progress.Position;
                finished.Rotation = progress.Rotation;
                finished.TowerBuildingClientId = container.ClientId;
                finished.TowerBuildingServerId = container.TowerBuildingCatalogId;
                finished.Amount = progress.Amount;
                finished.ResourceType = catalogItem.ResourceType;
                finished.TbType = catalogItem.TowerBuildingType;



                Progress.Remove(progress);

                // The player map is synced, and BuildingsManager is given the champion graves,
                // where other calls pass null.
                MapUpdater.ValidateType(container.ClientId, container.TowerBuildingCatalogId);
                MapUpdater.SyncServerData(PlayerIdentityScenario.Instance.PlayerMap);
                BuildingsManager.Instance.UpdatePlayerData(Finished, Progress, Damaged, PlayerIdentityScenario.Instance.ChampionGraves);

                if (finished.TbType == TbTypes.TownHall)
                {
                    TownHallLevel = catalogItem.Level;
                    TownHallLevelChanged.SafeInvoke();
                }

                PlayerIdentityScenario.Instance.UpdatePlayerBill();
            }
        }

        /// <summary>
        /// Only an Error result is acted on, by restarting; any other result changes nothing here.
        /// </summary>
        private void OnHarvestComplete(TBDevContainer container)
        {
            if (container.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();


                return;
            }
        }

        /// <summary>
        /// Gold, mana and the building lists reach BuildingsManager only while the player map
        /// context is active.
        /// </summary>
        private void OnPlayerUpdate(PlayerContainer player)
        {
            if (ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                BuildingsManager.Instance.TownHallGold = player.Gold;
                BuildingsManager.Instance.TownHallMana = player.Mana;
                BuildingsManager.Instance.UpdateData(Finished, Progress, Damaged, null);
            }
        }

        /// <summary>
        /// Turns NewObject actions into build entries, using the tile's catalog entry, and
        /// MoveObject actions into move entries. Other actions are dropped. The input collection is
        /// cleared before returning.
        /// </summary>
        [Obsolete("TODO refactoring")]
        private static TbMultiDevProcessContainer Pack(ICollection<EditActionBase> actions)
        {
            var result = new TbMultiDevProcessContainer
            {
                TbDevProccesContainers = new List<TBDevProccesContainer>(),
                TBMoveContainers = new List<TBMoveContainer>()
            };

            foreach (var editAction in actions)
            {
                if (editAction is NewObject)
                {
                    var component = editAction.TileComponent;
                    var catalog = ReferenceDataScenario.Instance.GetCatalogItem(component.CatalogId);
                    result.TbDevProccesContainers.Add(new TBDevProccesContainer
                    {
                        ClientId = (int)component.Id,
                        TowerBuildingCatalogId = catalog.TowerBuildingId,
                        Position = component.Position,
                        Rotation = component.Rotation
                    });
                }

                // Position and rotation are read from the tile when packing, so several moves of
                // one tile all carry its latest placement.
                if (editAction is MoveObject)
                {
                    var component = editAction.TileComponent;
                    result.TBMoveContainers.Add(new TBMoveContainer
                    {
                        ClientId = (int)component.Id,
                       
                        Position = component.Position,
                        Rotation = component.Rotation
                    });
                }
            }

            actions.Clear();
            return result;
        }

        /// <summary>
        /// Adds the town hall as a storage whose capacity and quantity come from the player
        /// container's gold or mana fields; any other resource type adds nothing.
        /// </summary>
        [Obsolete("TODO: refactore")]
        private static void SetTHQuantity(ResourceTypes resourceType, int id, IList<ResourceStorageState> storages)
        {
            PlayerContainer player = PlayerIdentityScenario.Instance.Player;

            if (resourceType == ResourceTypes.Gold)
            {
                storages.Add(new ResourceStorageState
                {
                    Id = id,
                    ResourceType = resourceType,
                    Capacity = player.TowerHouseGoldCapacity,
                    Quantity = player.Gold
                });
            }
            else if (resourceType == ResourceTypes.Mana)
            {
                storages.Add(new ResourceStorageState
                {
                    Id = id,
                    ResourceType = resourceType,
                    Capacity = player.TowerHouseManaCapacity,
                    Quantity = player.Mana
                });
            }
        }

        /// <summary>
        /// Inverse of SetTHQuantity: sets the player's gold or mana to the quantity, and logs an
        /// error for any other resource type.
        /// </summary>
        [Obsolete("TODO: refactore")]
        private static void RetrieveTHResource(ResourceTypes resourceType, int quantity)
        {
            PlayerContainer player = PlayerIdentityScenario.Instance.Player;
            if (resourceType == ResourceTypes.Gold)
            {
                player.Gold = quantity;
            }
            else if (resourceType == ResourceTypes.Mana)
            {
                player.Mana = quantity;
            }
            else
            {
                Debug.LogError("Unhandled resource type: " + resourceType);
            }
        }

        /// <summary>
        /// Copies the packed move positions into the local containers; Finished is checked before
        /// Progress, and unknown client ids are ignored.
        /// </summary>
        [Obsolete("Это хак")]
        private void Apply(IEnumerable<TBMoveContainer> moves)
        {
            foreach (var move in moves)
            {
                TbBuiltContainer finished = GetFinished(move.ClientId);
                if (finished != null)
                {
                    finished.Position = move.Position;
                    finished.Rotation = move.Rotation;
                    continue;
                }
                TBDevContainer process = GetProcess(move.ClientId);
                if (process != null)
                {
                    process.Position = move.Position;
                    process.Rotation = move.Rotation;
                }
            }
        }
    }
}

/*
 * Coordinates the player's city-building mode as a game logic activity. On start it launches the
 * supporting manager activities and subscribes to map-manager and edit-controller events; in
 * developer mode it instead attaches an editor component to the map object. LoadPlayerMap converts
 * server scenario data into a common-form map and passes it to MapManager, and
 * PlayerMapLoadComplete is raised one frame after loading finishes. Single-touch handlers drag
 * tiles when edit mode allows it and otherwise move the camera, keeping CameraCenterCell current.
 * DeveloperModeEnabled, usually set through Initialize, must be set before Start runs, because
 * Start reads it once to choose its path.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings;
using SollaRix.Client.Mechanics.Buildings.Boost;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Mechanics.Buildings.Resources.Storage;
using SollaRix.Client.Mechanics.Buildings.RuinedBuildings;
using SollaRix.Client.Mechanics.Buildings.RuinedStructures;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.ChampionGraves;
using SollaRix.Client.Mechanics.Energy;
using SollaRix.Client.Mechanics.Inbox;
using SollaRix.Client.Mechanics.Shield;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;
using SollaRix.Client.CityBuilder.DevelopmentEditor;
using SollaRix.Services.Containers.Champions;

namespace SollaRix.Client.CityBuilder
{
    public sealed class CityBuilderController : IGameLogicActivity
    {
        /// <summary>
        /// Incremented on every construction, so each instance's index records its creation order;
        /// the eager _instance below gets 0.
        /// </summary>
        private static int counter = 0;

        private int index;

        private CityBuilderController()
        {
            index = counter++;
        }

        /// <summary>
        /// Created eagerly; Destroy clears it and the Instance getter then creates a fresh one with
        /// the next index.
        /// </summary>
        private static CityBuilderController _instance = new CityBuilderController();

        /// <summary>
        /// Stop sets all three events to null, dropping every subscriber, so listeners must
        /// subscribe again after each restart.
        /// </summary>
        public event Action PlayerMapLoadComplete;
        public event Action PlayerMapLoadBegin;
        public event Action PlayerMapUnload;

        void IGameLogicActivity.Start()
        {
            // Roadblocks are started in both modes, unlike the managers below, which run only
            // outside developer mode.
            GameLogic.Instance.StartActivity(RoadblocksManager.Instance);
            if(DeveloperModeEnabled == true)
            {
                // In developer mode no map-load or edit-deactivation handlers are attached and
                // none of the managers start.
                MapGameObject.AddComponent<CityEditorComponent>();
            }
            else
            {
                MapManager.Instance.PreviewMapLoadStart += OnPreviewMapLoadStart;
                MapManager.Instance.RaidMapLoadStart += OnRaidMapLoadStart;
            
                MapManager.Instance.ReplayMapLoadStart += OnReplayMapLoadStart;
                EditController.Instance.Deactivated += EditControllerDeactivated;


                var gameLogic = GameLogic.Instance;
                gameLogic.StartActivity(ObjectsSequenceManager.Instance);
                gameLogic.StartActivity(ResourceStorageManager.Instance);
                gameLogic.StartActivity(ResourceProductionManager.Instance);
                gameLogic.StartActivity(MagicForgesManager.Instance);
                gameLogic.StartActivity(TavernsManager.Instance);
                gameLogic.StartActivity(BuildersManager.Instance);
                gameLogic.StartActivity(BoostManager.Instance);
                gameLogic.StartActivity(RiggersManager.Instance);
                gameLogic.StartActivity(ShieldManager.Instance);
                gameLogic.StartActivity(ChampionsAvailabilityManager.Instance);
                gameLogic.StartActivity(InboxMessageManager.Instance);
                gameLogic.StartActivity(RuinedBuildingsRestoreController.Instance);
                gameLogic.StartActivity(ChampionGravesManager.Instance);
                gameLogic.StartActivity(PlayerBuildingsProcessActivity.Instance);
                gameLogic.StartActivity(PlayerEnergyRestoreActivity.Instance);
            }

            // Delete handling is attached in both modes.
            EditController.Instance.ProcessEditAction += OnProcessDeleteAction;
        }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        {
            PlayerMapLoadBegin = null;
            PlayerMapLoadComplete = null;
            PlayerMapUnload = null;

            // Removing a handler that was never added is a no-op, so this also works after a
            // developer-mode start.
            MapManager.Instance.PreviewMapLoadStart -= OnPreviewMapLoadStart;
            MapManager.Instance.RaidMapLoadStart -= OnRaidMapLoadStart;
            MapManager.Instance.ReplayMapLoadStart -= OnReplayMapLoadStart;
            EditController.Instance.Deactivated -= EditControllerDeactivated;
            EditController.Instance.ProcessEditAction -= OnProcessDeleteAction;

            EditController.Instance.Clear();
            ObjectsDragController.Instance.Clear(); 
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        public static CityBuilderController Instance
        {
            // Recreates the instance after Destroy has set it to null.
            get { return _instance ?? (_instance = new CityBuilderController()); }
        }

        /// <summary>
        /// Holds the grid cell under the camera's forward ray and is refreshed by UpdateCameraCell
        /// during touch drags.
        /// </summary>
        public IntVector2 CameraCenterCell { get; private set; }

        public bool DeveloperModeEnabled;

        public GameObject MapGameObject { get { return GridLinesMeshGenerator.Instance.gameObject; } }

        private bool _serverSyncPaused;
        private bool _haveChangesToSync;
        public bool EditModeEnabled = true;

        public void Initialize(bool developerMode)
        {
            CameraController.Instance.RequestCityBuilderCamera();
            this.DeveloperModeEnabled = developerMode;
        }

        private void OnRaidMapLoadStart()
        {
            PlayerMapUnload.SafeInvoke();
        }

        private void OnPreviewMapLoadStart()
        {
            PlayerMapUnload.SafeInvoke();
        }

        private void OnReplayMapLoadStart(ReplayRaidMapContainer replayRaidMapContainer)
        {
            PlayerMapUnload.SafeInvoke();
        }

        public void UpdateCameraCell()
        {
            GridController grid = GridController.Instance;
            // Projects the camera's forward ray onto the grid, and MapPosition turns the hit point
            // into a cell.
            Vector3 hitPoint = grid.ProjectToGrid(CameraController.Instance.SuperCamera.ForwardRay);

            CameraCenterCell = GameMath.MapPosition(hitPoint);
        }

        public void LoadPlayerMap()
        {
            List<TbBuiltContainer> completedBuildings = BuildingProcessScenario.Instance.Finished;
            List<TBDevContainer> buildingsInDevelopment = BuildingProcessScenario.Instance.Progress;
            List<StructureDamageState> damagedBuildings = BuildingProcessScenario.Instance.Damaged;
            List<ChampionGraveLocationContainer> champGraves = PlayerIdentityScenario.Instance.ChampionGraves;

            Map mapInCommonForm = MapConverter.Convert(completedBuildings, buildingsInDevelopment);
            // If conversion yields null, the method returns before PlayerMapLoadBegin, so
            // listeners see neither begin nor completion.
            if (mapInCommonForm == null)
            {
                Debug.LogError("Player map is not loaded from server");
                return;
            }

            PlayerMapLoadBegin.SafeInvoke();

            ResourceProductionManager.DispenceResourceDevider = 2;
            // The handler is attached before loading starts so the completion event cannot be
            // missed, and it removes itself, so each call gets one notification.
            MapManager.Instance.PlayerCastleMapLoadComplete += OnPlayerMapLoadComplete;
            MapManager.Instance.LoadPlayerCastleMap(mapInCommonForm, completedBuildings, buildingsInDevelopment, damagedBuildings, champGraves);
        }

        public void PauseServerSync(bool isPaused)
        {
            // Ignores calls that do not change the state, so repeated unpauses do not flush twice.
            if (_serverSyncPaused == isPaused) return;
            _serverSyncPaused = isPaused;

            if (_serverSyncPaused == false && _haveChangesToSync == true)
            {
                // On unpause with pending changes, runs the deactivation handler without
                // reverting, then clears the pending flag.
                EditControllerDeactivated(EditController.Instance, false);

                _haveChangesToSync = false;
            }
        }

        public void OnSimpleTap(Vector2 screenPosition)
        {
            EditController editController = EditController.Instance;

            if(EditModeEnabled == true)
            {
                ObjectsDragController dragController = ObjectsDragController.Instance;

                // A tap first ends any drag that is still in progress.
                TileComponent component = dragController.SelectedComponent;
                if (component != null)
                {
                    dragController.StopDrag();
                }

                // The conflicted component is read before the tapped component is looked up, so
                // the two can be compared.
                TileComponent editConflictComponent = editController.ConflictedComponent;
                component = dragController.SeekSelectedContainer(screenPosition);

                if (editController.Active && editConflictComponent != null && editController.HaveConflicts(editConflictComponent))
                {
                    // A conflicted component is reverted when the tap misses it or lands
                    // elsewhere, unless it is a new object whose conflict is a new-object
                    // conflict, which is left in place.
                    if (!editController.IsNew(editConflictComponent) || !editController.NewObjectConflict)
                    {
                        if (component == null || component != editConflictComponent)
                        {
                            editController.RevertConflictedContainer();
                        }
                    }
                }

                // Taps on empty space stop here, after any revert.
                if (component == null)
                {
                    return;
                }

                // A resource sack is harvested through its owner. The tile type check and the
                // component lookup both have to pass.
                if(component.TileType == TileType.ResourceSack)
                {
                    ResourceSackComponent resourceSackComponent = component.gameObject.GetComponent<ResourceSackComponent>();
                    if (resourceSackComponent != null && resourceSackComponent.Owner != null)
                    {
                        ResourceStorageManager.Instance.Harvest(resourceSackComponent.Owner);
                    }
                }
                if(component.TileType == TileType.ChampionGrave)
                {
                    ChampionGraveComponent champGravComp = component.GetComponent<ChampionGraveComponent>();
                    if(champGravComp != null)
                    {
                        champGravComp.CollectResources();
                    }
                }
            }
        }

        public void OnTouchStartSingle(Vector2 screenPosition)
        {
            ObjectsDragController controller = ObjectsDragController.Instance;
            // A touch becomes a tile drag only in edit mode and only when the drag controller
            // accepts the position; otherwise it pans the camera.
            if(EditModeEnabled == true && controller.CanStartDrag(screenPosition))
            {
                controller.StartDrag();
            }
            else
            {
                CameraController.Instance.CityBuilder.MovementController.OnSingleTouchStart(screenPosition);
            }
        }

        public void OnTouchDownSingle(Vector2 screenPosition)
        {
            ObjectsDragController dragController = ObjectsDragController.Instance;

            CameraController cameraController = CameraController.Instance;
            
            if (EditModeEnabled == true && dragController.IsDragging)
            {
                dragController.UpdateDrag(screenPosition);
            }

            // The camera is told on every move and receives false while a tile is being dragged.
            cameraController.CityBuilder.MovementController.OnSingleTouchDown(screenPosition, !dragController.IsDragging);

            UpdateCameraCell();
        }

        public void OnTouchUpSingle(Vector2 screenPosition)
        {
            // The camera is notified before the drag ends, and a drag is stopped even if edit mode
            // was turned off meanwhile.
            CameraController.Instance.CityBuilder.MovementController.OnSingleTouchUp(screenPosition);
            ObjectsDragController controller = ObjectsDragController.Instance;
            if (controller.IsDragging)
            {
                controller.StopDrag();
            }
        }

        public void OnTouchStartMulti(Vector2[] screenPositions)
        {
            CameraController.Instance.CityBuilder.MovementController.OnMultiTouchStart(screenPositions);
        } 
        
        public void OnTouchDownMulti(Vector2[] screenPositions)
        {
            CameraController.Instance.CityBuilder.MovementController.OnMultiTouchDown(screenPositions);
            // Multi-touch moves change the view too, so the centre cell is refreshed here as well.
            UpdateCameraCell();
        }

        public void OnTouchUpMulti(Vector2[] screenPositions)
        {
            CameraController.Instance.CityBuilder.MovementController.OnMultiTouchUp(screenPositions);
        }

        public void OnTouchUp2Fingers()
        {
            CameraController.Instance.CityBuilder.MovementController.OnTouchUp2Fingers();
        }

        private void OnPlayerMapLoadComplete()
        {
            // Unsubscribes at once so later castle loads started elsewhere do not reach this
            // handler, and defers the public event by one frame.
            MapManager.Instance.PlayerCastleMapLoadComplete -= OnPlayerMapLoadComplete;
            GameLogic.Instance.NextFrame(InvokePlayerMapLoadComplete);

            CameraController.Instance.ActivateCityBuilder();
        }

        private void InvokePlayerMapLoadComplete()
        {
            // Converts the loaded castle container back to common form and reports it to
            // MapManager before listeners are told.
            MapManager.Instance.LoadMapChanged(MapConverter.Convert(PlayerMapLoader.Instance.MapContainer));
            PlayerMapLoadComplete.SafeInvoke();
        }

        private void EditControllerDeactivated(EditController editController, bool revertChanges)
        {
        }

        private static void OnProcessDeleteAction(EditActionBase action)
        {
            // Only delete actions are handled; other edit actions pass through untouched.
            if (!(action is DeleteObject)) return;

            DeleteObject deleteAction = (DeleteObject) action;

            // Inside the Unity editor the object is destroyed immediately; in builds Destroy
            // removes it at the end of the current frame.
            if (Application.isEditor == true)
            {
                UnityEngine.Object.DestroyImmediate(deleteAction.TileComponent.gameObject);
                return;
            }

            UnityEngine.Object.Destroy(deleteAction.TileComponent.gameObject);
        }

        /// <summary>
        /// Returns one more than the largest Id found across tiles, traps and buildings, treating
        /// null arrays as empty. For example, tile ids 3 and 7, trap id 5 and building id 2 give 8,
        /// and a map with no entries gives 1. If the largest Id is 65535, the ushort increment
        /// wraps to 0.
        /// </summary>
        public static ushort GetNextId(Map map)
        {
            ushort nextId = 0;

            if (map.Tiles != null)
            {
                for (int index = 0, len = map.Tiles.Length; index < len; ++index)
                {
                    nextId = Math.Max(map.Tiles[index].Id, nextId);
                }
            }

            if (map.Traps != null)
            {
                for (int index = 0, len = map.Traps.Length; index < len; ++index)
                {
                    nextId = Math.Max(map.Traps[index].Id, nextId);
                }
            }

            if (map.Buildings != null)
            {
                for (int index = 0, len = map.Buildings.Length; index < len; ++index)
                {
                    nextId = Math.Max(map.Buildings[index].Id, nextId);
                }
            }

            ++nextId;

            return nextId;
        }
    }
}

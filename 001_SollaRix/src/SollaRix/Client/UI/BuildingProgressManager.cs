/*
 * Places a progress widget over each map tile whose building is under construction. On Awake, and
 * after every buildings data update or player map load, OnUpdated scans the construction progress
 * list and shows a controller for each eligible entry, creating it from a template on first use.
 * Controllers are kept per tile client id and reused. When one reports that it has finished, it is
 * detached from its tile and hidden rather than destroyed.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;
using Object = UnityEngine.Object;
using EqualityComparers = SollaRix.Client.Extensions.EqualityComparers;
 
namespace SollaRix.Client.UI
{
    public class BuildingProgressManager : MonoBehaviour
    {
        /// <summary>
        /// Template copied for each new tile; it must carry a UIWidget for anchoring.
        /// </summary>
        public BuildingProgressController InstanceBuildingProgressController;
        /// <summary>
        /// One controller per building client id, kept after its build finishes so a later build on
        /// that tile reuses it.
        /// </summary>
        private readonly Dictionary<int, BuildingProgressController> _buildingProgressControllers = new Dictionary<int, BuildingProgressController>(EqualityComparers.Int32EqualityComparer.Instance);
        
        private void Awake()
        {
            BuildingsManager.Instance.DataUpdated += OnUpdated;

            // Runs once right away in case data is already present. It returns early until the
            // player map is loaded, and the map load handler runs it again.
            OnUpdated();
            
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapReloadComplete;
        }
        
        private void OnDestroy()
        {
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapReloadComplete;
            BuildingsManager.Instance.DataUpdated -= OnUpdated;
        }
        
        private void OnUpdated()
        {
            // Tiles are looked up on the loaded player map, so nothing happens before the map
            // exists.
            if (PlayerMapLoader.Instance == null || PlayerMapLoader.Instance.MapContainer == null)
            {
                return;
            }
            
            foreach (var item in BuildingsManager.Instance.Progress)
            {
                TileComponent tileComponent = PlayerMapLoader.Instance.MapContainer.TileComponent(item.ClientId);
                if (tileComponent == null)
                {
                    continue;
                }
                
                TbCatalogItemContainer item2 = ReferenceDataScenario.Instance.GetCatalogItem(item.TowerBuildingId);
                // Traps and the three road types never show a construction bar, and neither does
                // an entry whose catalog item is missing.
                if (item2 == null || item2.TowerBuildingType == TbTypes.Trap
                    || item2.TowerBuildingType == TbTypes.StraightTile
                    || item2.TowerBuildingType == TbTypes.LTurnTile
                    || item2.TowerBuildingType == TbTypes.TTurnTile)
                {
                    continue;
                }
                
                // Entries whose build time is zero or negative get no bar.
                if (item2.BuildTime > TimeSpan.Zero)
                {
                    OnTileBuildingStarted(tileComponent, item);
                }
            }
        }
        
        /// <summary>
        /// Creates or reuses the controller for the entry's client id, gives it the latest progress
        /// container and shows it, then anchors it to the tile's top anchor. Initialize and the
        /// finish callback are set only when the controller is created.
        /// </summary>
        private void OnTileBuildingStarted(TileComponent tileComponent, TBDevContainer devContainer)
        {
            BuildingProgressController buildingProgressController;
            
            if (!_buildingProgressControllers.ContainsKey(devContainer.ClientId))
            {
                buildingProgressController = Object.Instantiate(InstanceBuildingProgressController);
                buildingProgressController.Initialize();
                // Parented under this manager with an identity local transform; the anchors then
                // set its final placement.
                buildingProgressController.transform.parent = transform;
                buildingProgressController.transform.localPosition = Vector3.zero;
                buildingProgressController.transform.localRotation = Quaternion.identity;
                buildingProgressController.transform.localScale = Vector3.one;
                buildingProgressController.DevContainer = devContainer;
                
                buildingProgressController.gameObject.SetActive(true);
                buildingProgressController.BuildingFinished = OnTileBuildingFinished;
                
                _buildingProgressControllers[devContainer.ClientId] = buildingProgressController;
            }
            else
            {
                buildingProgressController = _buildingProgressControllers[devContainer.ClientId];
                buildingProgressController.DevContainer = devContainer;
                buildingProgressController.gameObject.SetActive(true);
            }
            
            UIAnchorsController uiAnchorsController = UIAnchorsController.GetOrAttach(tileComponent);
            SetAnchorsToTransform(buildingProgressController, uiAnchorsController.TopAnchor);
        }
 
        /// <summary>
        /// Called by a controller when its build completes. The widget is unanchored and hidden but
        /// kept in the dictionary for reuse, and a client id with no controller is logged as an
        /// error.
        /// </summary>
        private void OnTileBuildingFinished(TBDevContainer devContainer)
        {
            if (_buildingProgressControllers.ContainsKey(devContainer.ClientId))
            {
                BuildingProgressController buildingProgressController = _buildingProgressControllers[devContainer.ClientId];
                SetAnchorsToTransform(buildingProgressController, null);
                buildingProgressController.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("No key found");
            }
        }
 
        private void OnPlayerMapReloadComplete()
        {
            OnUpdated();
        }
         
        /// <summary>
        /// Points all four NGUI anchors of the controller's widget at target and reapplies them; a
        /// null target detaches the widget.
        /// </summary>
        private void SetAnchorsToTransform(BuildingProgressController buildingProgressController, Transform target)
        {
            UIWidget widget = buildingProgressController.GetComponent<UIWidget>();
            widget.topAnchor.target = target;
            widget.bottomAnchor.target = target;
            widget.leftAnchor.target = target;
            widget.rightAnchor.target = target;

            widget.ResetAnchors();
        }
    }
}

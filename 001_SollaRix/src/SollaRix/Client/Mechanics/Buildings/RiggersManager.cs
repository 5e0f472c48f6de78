/*
 * Shows construction, upgrade or built views on the player map's tiles, using the buildings
 * manager's progress and finished lists. Start hooks the city builder's map events. Map load begin
 * subscribes to buildings data updates, load complete and each data update call
 * UpdateCityBuildings, and unload or Stop drop the data subscription. The singleton is rebuilt
 * lazily after Destroy.
 */
using System;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using Assets.Scripts.Contexts;

namespace SollaRix.Client.Mechanics.Buildings
{
    public sealed class RiggersManager: IGameLogicActivity
    {
        private static RiggersManager _instance = new RiggersManager();

        void IGameLogicActivity.Start()
        {
            CityBuilderController.Instance.PlayerMapLoadBegin += OnPlayerMapLoadBegin;
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload += OnPlayerMapUnload;
        }

        void IGameLogicActivity.Update() { }

        void IGameLogicActivity.Stop()
        {
            // Removed here as well, because the subscription is added only on map load begin and
            // unload may not have run.
            BuildingsManager.Instance.DataUpdated -= BuildingProcessOnLoadDataComplete;

            CityBuilderController.Instance.PlayerMapLoadBegin -= OnPlayerMapLoadBegin;
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload -= OnPlayerMapUnload;
        }

        void IGameLogicActivity.Destroy() { _instance = null; }

        public static RiggersManager Instance
        {
            get { return _instance ?? (_instance = new RiggersManager()); }
        }

        /// <summary>
        /// Does nothing without a player map. NewBuild shows construction and every other operation
        /// shows upgrade. Entries whose tile is not on the map are skipped (a cancelled construction's
        /// tile is deleted before the buildings manager hears of it).
        /// </summary>
        public void UpdateCityBuildings()
        {
            // Read on each call, so data updates that arrive before a map is loaded do nothing.
            MapContainer playerMap = PlayerMapLoader.Instance.MapContainer;
            if (playerMap == null)
            {
                return;
            }

            // Load progressing buildings
            for (int i = 0, count = BuildingsManager.Instance.Progress.Count; i < count; i++)
            {
                // The count is read once before looping, so entries appended during the loop are
                // not visited.
                TBDevContainer item = BuildingsManager.Instance.Progress[i];
                TileComponent tileComponent = playerMap.TileComponent(item.ClientId);
                if (tileComponent == null)
                {
                    continue;
                }

                if (item.TbOperation == Services.Enums.TowerBuildings.TbOperations.Construction)
                {
                    tileComponent.View.DisplayConstruction();
                }
                else
                {
                    tileComponent.View.DisplayUpgrade();
                }
            }

            // Load finished buildings
            for (int i = 0, count = BuildingsManager.Instance.Finished.Count; i < count; i++)
            {
                TbBuiltContainer item = BuildingsManager.Instance.Finished[i];
                // Finished entries are matched by TowerBuildingClientId. This loop runs after the
                // progress loop, so a tile listed in both ends up with the built view.
                TileComponent tileComponent = playerMap.TileComponent(item.TowerBuildingClientId);
                if(tileComponent == null)
                {
                    continue;
                }
                tileComponent.View.DisplayBuild();
            }
        }

        private void OnPlayerMapLoadBegin()
        {
            // Data refreshes are only wanted while a player map is loaded, so the handler is
            // attached at load begin and detached at unload.
            BuildingsManager.Instance.DataUpdated += BuildingProcessOnLoadDataComplete;
        }

        /// <summary>
        /// Runs once the map's tiles exist, which covers data that arrived before tiles could be
        /// found.
        /// </summary>
        private void OnPlayerMapLoadComplete()
        {
            // revaluate building process on any update (known, available, saved, configured, improved, inprogress, finished)
            UpdateCityBuildings();
        }

        private void OnPlayerMapUnload()
        {
            // unsubscribe
            BuildingsManager.Instance.DataUpdated -= BuildingProcessOnLoadDataComplete;
        }

        private void BuildingProcessOnLoadDataComplete()
        {
            UpdateCityBuildings();
        }
    }
}

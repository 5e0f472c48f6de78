/*
 * Tracks how many builder huts the player has and how many are free. Start subscribes to the
 * buildings manager's data event. Each time that event fires, the handler counts finished
 * builder-hut buildings as the total, subtracts the buildings in progress to get the free count,
 * and raises BuildersUpdate. Destroy clears the singleton so the next Instance read builds a new
 * one.
 */
using System;
using System.Linq;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.Mechanics.Buildings.Builders
{
    public sealed class BuildersManager : IGameLogicActivity
    {
        #region Constructors

        private BuildersManager()
        {
        }

        #endregion Constructors

        #region Fields

        private static BuildersManager _instance = new BuildersManager();
        private int _buildersCountTotal;
        private int _buildersCountFree;
        private int? _maxBuildersCount;

        #endregion Fields

        #region Events

        public event Action BuildersUpdate;

        #endregion Events

        #region IGameLogicActivity implementation

        void IGameLogicActivity.Start()
        {
            BuildingsManager.Instance.DataUpdated += OnDataUpdated;
        }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        {
            BuildingsManager.Instance.DataUpdated -= OnDataUpdated;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        #endregion IGameLogicActivity implementation

        #region Properties

        public static BuildersManager Instance => _instance ?? (_instance = new BuildersManager());
        public int TotalBuildersCount => _buildersCountTotal;
        public int FreeBuildersCount => _buildersCountFree;
        /// <summary>
        /// Counted from the catalog's builder-hut entries on first read and cached for the lifetime
        /// of this instance.
        /// </summary>
        public int MaxBuildersCount => _maxBuildersCount ?? (_maxBuildersCount = ReferenceDataScenario.Instance.Catalog.Count(e => e.TowerBuildingType == TbTypes.HutBuilder)).Value;
        public bool AnyBuilderFree => FreeBuildersCount > 0;

        #endregion Properties

        #region Methods (Event handlers)

        private void OnDataUpdated()
        {
            // The handler recounts from zero on each update rather than adjusting the previous
            // total.
            _buildersCountTotal = 0;

            var finished = BuildingsManager.Instance.Finished;

            for (var i = 0; i < finished.Count; i++)
            {
                var item = finished[i];
                var type = ReferenceDataScenario.Instance.GetBuildingType(item.TowerBuildingServerId);

                if (type == TbTypes.HutBuilder)
                    _buildersCountTotal++;
            }

            var progress = BuildingsManager.Instance.Progress;

            // Each building in progress is taken to occupy one builder, so 3 huts with 2 in
            // progress leave 1 free. A null progress list counts as 0, and the result is a plain
            // subtraction.
            _buildersCountFree = _buildersCountTotal - (progress?.Count ?? 0);

            BuildersUpdate.SafeInvoke();
        }

        #endregion Methods (Event handlers)
    }
}

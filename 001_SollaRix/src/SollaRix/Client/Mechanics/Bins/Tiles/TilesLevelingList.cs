/*
 * Groups a set of tower-house items by level and by tile type, so callers can ask how many items
 * of a type sit at a level and where the count for a type next rises. The constructor takes each
 * item's type from the suffix of its catalog title. It makes two passes: the first gathers the
 * distinct types and the top level, and the second fills one count map per level. CountOf reads
 * those maps, and FindNextLevel scans them upward from a start level.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Sequences;

namespace SollaRix.Client.Mechanics.Bins.Tiles
{
    public sealed class TilesLevelingList
    {
        #region .ctor

        public TilesLevelingList(IList<SequenceItemContainer> containers)
        {
            // Holds the distinct type suffixes. Every per-level map gets a zero entry for each of
            // them, so the increment below always finds its key.
            _types = new HashSet<string>();

            var levels = 0;

            for (var i = 0; i < containers.Count; i++)
            {
                var item = containers[i];

                levels = Math.Max(levels, item.TowerHouseLevel);

                var container = ReferenceDataScenario.Instance.GetCatalogItem(item.TowerBuildingId);
                var type = CityBuilder.TilesRandomizer.TileNameParser.GetObjectNameSuffix(container.Title);

                if (!_types.Contains(type))
                    _types.Add(type);
            }

            // Makes one map per level, from 0 up to one past the highest level. With a top level
            // of 3 the array has 5 maps, and the one at index 4 holds only zeros. Items with a
            // negative level match no index and are never counted.
            _levels = new Dictionary<string, int>[levels + 2];

            for (var i = 0; i < _levels.Length; i++)
            {
                var map = new Dictionary<string, int>(_types.Count);

                foreach (var t in _types)
                    map[t] = 0;

                for (var j = 0; j < containers.Count; j++)
                {
                    var item = containers[j];

                    if (item.TowerHouseLevel != i)
                        continue;

                    var container = ReferenceDataScenario.Instance.GetCatalogItem(item.TowerBuildingId);
                    var type = CityBuilder.TilesRandomizer.TileNameParser.GetObjectNameSuffix(container.Title);

                    map[type]++;
                }

                _levels[i] = map;
            }
        }

        #endregion .ctor

        #region Fields

        private readonly HashSet<string> _types;
        private readonly Dictionary<string, int>[] _levels;

        #endregion Fields

        #region Methods

        /// <summary>
        /// level must lie between 0 and the array length minus one. A type with no key in the map
        /// yields 0.
        /// </summary>
        public int CountOf(int level, string type)
        {
            var count = 0;

            var map = _levels[level];
            map?.TryGetValue(type, out count);

            return count;
        }

        /// <summary>
        /// Resolves the catalog item's title suffix to a type and delegates to the string overload.
        /// </summary>
        public int FindNextLevel(int startLevel, int catalogId)
        {
            var container = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            return FindNextLevel(startLevel, CityBuilder.TilesRandomizer.TileNameParser.GetObjectNameSuffix(container.Title));
        }

        /// <summary>
        /// Level is next housing type level starting from startLevel
        /// </summary>
        public int FindNextLevel(int startLevel, string type)
        {
            // The count at startLevel is the baseline, and the result is the first level at or
            // above it with a strictly greater count, or -1. With counts 1, 1, 3 at levels 0, 1,
            // 2, a start of 0 returns 2.
            var currCountOf = CountOf(startLevel, type);

            for (var i = startLevel; i < _levels.Length; i++)
            {
                var count = CountOf(i, type);

                if (count > currCountOf)
                    return i;
            }

            return -1;
        }

        #endregion Methods
    }
}

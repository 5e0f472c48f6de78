using System;
using System.Collections.Generic;
using SollaRix.Services.Containers.Sequences;

namespace SollaRix.Services.Containers.TowerBuildings
{
    /// <summary>
    /// The upgrade steps of every item line by town hall level, read from the sequence items: a
    /// row says that at TowerHouseLevel the line starting at TowerBuildingId may be upgraded up
    /// to MaxUpgradeLevel. Levels are cumulative, so a line keeps what lower town hall levels
    /// allowed.
    /// </summary>
    public sealed class LevelingList
    {
        private readonly IList<SequenceItemContainer> _items;

        public LevelingList(IList<SequenceItemContainer> items)
        {
            _items = items ?? new SequenceItemContainer[0];
        }

        /// <summary>
        /// Whether any row belongs to this town hall level.
        /// </summary>
        public bool ContainsLevel(int townHallLevel)
        {
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (_items[i].TowerHouseLevel == townHallLevel)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsItem(int catalogId)
        {
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (_items[i].TowerBuildingId == catalogId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The highest upgrade level of the line allowed at this town hall level or below; 0 when
        /// none is.
        /// </summary>
        public int MaxLevel(int townHallLevel, int catalogId)
        {
            var result = 0;
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                var item = _items[i];
                if (item.TowerBuildingId == catalogId && item.TowerHouseLevel <= townHallLevel)
                {
                    result = Math.Max(result, item.MaxUpgradeLevel);
                }
            }
            return result;
        }
    }
}

using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.Buildings.Resources.Production
{
    /// <summary>
    /// The resource sacks of a castle as plain data, to be laid out on its raid map. The items are
    /// shared with GetResourceSacks, so changes to an item show in both.
    /// </summary>
    public sealed class RaidResourceSacksCollection
    {
        private readonly List<RaidResourceSack> _sacks;

        public RaidResourceSacksCollection(IEnumerable<RaidResourceSack> sacks)
        {
            _sacks = new List<RaidResourceSack>(sacks);
        }

        public int Count
        {
            get { return _sacks.Count; }
        }

        public RaidResourceSack this[int index]
        {
            get { return _sacks[index]; }
        }

        public RaidResourceSack[] GetResourceSacks()
        {
            return _sacks.ToArray();
        }
    }
}

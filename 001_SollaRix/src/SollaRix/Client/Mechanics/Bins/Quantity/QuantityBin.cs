using System.Collections.Generic;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;

namespace SollaRix.Client.Mechanics.Bins.Quantity
{
    /// <summary>
    /// The traps or buildings a player may still place: each member starts with its total, and
    /// every piece already on the map (any level of the member's catalog line) takes one. Pull
    /// takes one for a new piece, Push gives it back. TilesBin counts road tiles the same way per
    /// title, so the three bins of ObjectsSequenceManager can be handled as one type.
    /// </summary>
    public class QuantityBin : IBin
    {
        private readonly QuantityBinMember[] _members;

        public QuantityBin(QuantityBinMember[] members, Structure[] placed)
        {
            _members = members ?? new QuantityBinMember[0];
            for (int i = 0; i < _members.Length; i++)
            {
                _members[i].FreeCount = _members[i].TotalCount;
            }
            if (placed == null)
            {
                return;
            }
            for (int i = 0; i < placed.Length; i++)
            {
                var member = Find(placed[i].Type);
                if (member != null && member.FreeCount > 0)
                {
                    member.FreeCount--;
                }
            }
        }

        public virtual IEnumerable<string> Types
        {
            get
            {
                for (int i = 0; i < _members.Length; i++)
                {
                    yield return _members[i].Type;
                }
            }
        }

        public virtual bool Contains(string type)
        {
            return Find(type) != null;
        }

        public virtual int FreeCountOf(string type)
        {
            var member = Find(type);
            return member != null ? member.FreeCount : 0;
        }

        public virtual int TotalCountOf(string type)
        {
            var member = Find(type);
            return member != null ? member.TotalCount : 0;
        }

        public virtual int MaxUpgradeLevel(string type)
        {
            var member = Find(type);
            return member != null ? member.MaxUpgradeLevel : 0;
        }

        public virtual int NextTownHallLevel(string type)
        {
            var member = Find(type);
            return member != null ? member.NextTownHallLevel : -1;
        }

        /// <summary>
        /// False when none of the type is free.
        /// </summary>
        public virtual bool Pull(string type)
        {
            var member = Find(type);
            if (member == null || member.FreeCount <= 0)
            {
                return false;
            }
            member.FreeCount--;
            return true;
        }

        /// <summary>
        /// Never raises the free count above the total.
        /// </summary>
        public virtual void Push(string type)
        {
            var member = Find(type);
            if (member != null && member.FreeCount < member.TotalCount)
            {
                member.FreeCount++;
            }
        }

        /// <summary>
        /// The member of this exact title, else the one whose catalog line (the item and its lower
        /// levels) the title belongs to.
        /// </summary>
        private QuantityBinMember Find(string type)
        {
            if (type == null)
            {
                return null;
            }
            for (int i = 0; i < _members.Length; i++)
            {
                if (_members[i].Type == type)
                {
                    return _members[i];
                }
            }
            var referenceData = ReferenceDataScenario.Instance;
            var item = referenceData.GetCatalogItem(referenceData.GetCatalogId(type));
            while (item != null)
            {
                for (int i = 0; i < _members.Length; i++)
                {
                    if (_members[i].CatalogId == item.TowerBuildingId)
                    {
                        return _members[i];
                    }
                }
                item = item.GetPrevLevel();
            }
            return null;
        }
    }
}

using System.Collections.Generic;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Services;

namespace SollaRix.Client.Mechanics.Bins.Quantity
{
    /// <summary>
    /// The road tiles a player may still place. A tile is asked for by its catalog title or by
    /// its name suffix ("Tier2TileB", see TileNameParser), so one shop entry covers every title
    /// with that suffix; Pull hands out the title of the member it took, which is what gets
    /// placed. Members are taken in sequence order.
    /// </summary>
    public sealed class TilesBin : QuantityBin
    {
        private readonly List<TilesBinMember> _members;

        /// <summary>
        /// Per member, how many of its Count are on the map or taken for placing.
        /// </summary>
        private readonly Dictionary<TilesBinMember, int> _used = new Dictionary<TilesBinMember, int>();

        public TilesBin(List<TilesBinMember> members, Structure[] placed)
            : base(null, null)
        {
            _members = members ?? new List<TilesBinMember>();
            _members.Sort((a, b) => a.SequenceIndex.CompareTo(b.SequenceIndex));
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                _used[_members[i]] = 0;
            }
            if (placed == null)
            {
                return;
            }
            for (int i = 0; i < placed.Length; i++)
            {
                string ignored;
                Pull(placed[i].Type, out ignored);
            }
        }

        public override IEnumerable<string> Types
        {
            get
            {
                var types = new List<string>();
                for (int i = 0, count = _members.Count; i < count; i++)
                {
                    if (!types.Contains(_members[i].Type))
                    {
                        types.Add(_members[i].Type);
                    }
                }
                return types;
            }
        }

        public override bool Contains(string type)
        {
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                if (Matches(_members[i], type))
                {
                    return true;
                }
            }
            return false;
        }

        public override int FreeCountOf(string type)
        {
            var result = 0;
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                if (Matches(_members[i], type))
                {
                    result += _members[i].Count - _used[_members[i]];
                }
            }
            return result;
        }

        public override int TotalCountOf(string type)
        {
            var result = 0;
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                if (Matches(_members[i], type))
                {
                    result += _members[i].Count;
                }
            }
            return result;
        }

        public override int MaxUpgradeLevel(string type)
        {
            var result = 0;
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                if (Matches(_members[i], type) && _members[i].MaxUpgradeLevel > result)
                {
                    result = _members[i].MaxUpgradeLevel;
                }
            }
            return result;
        }

        /// <summary>
        /// The smallest level set on a matching member, or -1.
        /// </summary>
        public override int NextTownHallLevel(string type)
        {
            var result = -1;
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                var level = _members[i].NextTownHallLevel;
                if (Matches(_members[i], type) && level > 0 && (result < 0 || level < result))
                {
                    result = level;
                }
            }
            return result;
        }

        public override bool Pull(string type)
        {
            string resultType;
            return Pull(type, out resultType);
        }

        /// <summary>
        /// Takes the first free matching member; resultType is its title, or null and false when
        /// none is free.
        /// </summary>
        public bool Pull(string type, out string resultType)
        {
            for (int i = 0, count = _members.Count; i < count; i++)
            {
                var member = _members[i];
                if (_used[member] < member.Count && Matches(member, type))
                {
                    _used[member]++;
                    resultType = member.Type;
                    return true;
                }
            }
            resultType = null;
            return false;
        }

        /// <summary>
        /// Gives a taken tile back, to the member of that exact title first.
        /// </summary>
        public override void Push(string type)
        {
            TilesBinMember candidate = null;
            for (int i = _members.Count - 1; i >= 0; i--)
            {
                var member = _members[i];
                if (_used[member] <= 0 || !Matches(member, type))
                {
                    continue;
                }
                if (member.Type == type)
                {
                    candidate = member;
                    break;
                }
                candidate = candidate ?? member;
            }
            if (candidate != null)
            {
                _used[candidate]--;
            }
        }

        private static bool Matches(TilesBinMember member, string type)
        {
            if (type == null || member.Type == null)
            {
                return false;
            }
            if (member.Type == type)
            {
                return true;
            }
            var suffix = member.Type.GetObjectNameSuffix();
            return suffix.Length > 0 && (suffix == type || suffix == type.GetObjectNameSuffix());
        }
    }
}

/*
 * Keeps the raid's champions in insertion order and answers lookups by index, class or type. Add,
 * the indexer and Reset are internal. Lookups by class or type return the first match, so a
 * duplicate class or type hides later entries. Out-of-range or unknown inputs are handled
 * differently per method: some return a default, some log, and some throw. Used and Dead live on
 * the shared description objects, so a change made through any lookup is seen wherever that object
 * is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.Raid.Champions
{
    public class RaidChampionsCollection : IEnumerable<RaidChampionDescription>
    {
        private readonly List<RaidChampionDescription> _champions = new List<RaidChampionDescription>();

        internal RaidChampionsCollection()
        {
        }

        public int Count
        {
            get
            {
                return _champions.Count;
            }
        }

        /// <summary>
        /// True when at least one entry is not dead; false for an empty collection.
        /// </summary>
        public bool AnyChampionAlive
        {
            get
            {
                for (var i = 0; i < _champions.Count; i++)
                {
                    var item = _champions[i];
                    if (item.Dead)
                    {
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }

        internal RaidChampionDescription this[int index]
        {
            get
            {
                return _champions[index];
            }
        }

        internal void Add(RaidChampionDescription champion)
        {
            _champions.Add(champion);
        }

        IEnumerator<RaidChampionDescription> IEnumerable<RaidChampionDescription>.GetEnumerator()
        {
            return _champions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _champions.GetEnumerator();
        }

        /// <summary>
        /// Returns the first non-dead champion in insertion order; if none is alive or the
        /// collection is empty, it logs and returns null.
        /// </summary>
        public RaidChampionDescription GetNextAliveChampion()
        {
            for (var i = 0; i < _champions.Count; i++)
            {
                var item = _champions[i];
                if (item.Dead)
                {
                    continue;
                }
                return item;
            }
            UnityEngine.Debug.Log("No champions alive");
            return null;
        }

        /// <summary>
        /// An out-of-range index gives an empty string rather than an exception, unlike GetType and
        /// IsUsed by index.
        /// </summary>
        public string GetClass(int index)
        {
            if (index < 0 || index >= _champions.Count)
            {
                return string.Empty;
            }
            return _champions[index].Class;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for an index outside 0 to Count - 1.
        /// </summary>
        public string GetType(int index)
        {
            if (index < 0 || index >= _champions.Count)
            {
                throw new IndexOutOfRangeException();
            }
            return _champions[index].Type;
        }

        /// <summary>
        /// Matches by type, while IsUsed and IsDead by string match by class; an unknown type is
        /// ignored without logging.
        /// </summary>
        public void Use(string championType)
        {
            var description = GetDescriptionByType(championType);
            if (description != null)
            {
                description.Used = true;
            }
        }

        /// <summary>
        /// An unknown class logs the class name as an error and reports false.
        /// </summary>
        public bool IsUsed(string championClass)
        {
            var description = GetDescriptionByClass(championClass);
            if (description != null)
            {
                return description.Used;
            }
            UnityEngine.Debug.LogError(championClass);
            return false;
        }

        public bool IsUsed(int index)
        {
            if (index < 0 || index >= _champions.Count)
            {
                throw new IndexOutOfRangeException();
            }
            return _champions[index].Used;
        }

        public bool IsDead(string championClass)
        {
            var description = GetDescriptionByClass(championClass);
            if (description != null)
            {
                return description.Dead;
            }
            UnityEngine.Debug.LogError(championClass);
            return false;
        }

        /// <summary>
        /// An index outside the range counts as dead, so probing past the end yields true rather
        /// than an exception.
        /// </summary>
        public bool IsDead(int index)
        {
            if (index < 0 || index >= _champions.Count)
            {
                return true;
            }
            return _champions[index].Dead;
        }

        /// <summary>
        /// An unknown class gives an empty string.
        /// </summary>
        public string GetType(string championClass)
        {
            var description = GetDescriptionByClass(championClass);
            return description != null ? description.Type : string.Empty;
        }

        internal RaidChampionDescription GetDescriptionByClass(string championClass)
        {
            for (var i = 0; i < _champions.Count; i++)
            {
                var championDescription = _champions[i];
                if (championDescription.Class == championClass)
                {
                    return championDescription;
                }
            }
            return null;
        }

        internal RaidChampionDescription GetDescriptionByType(string championType)
        {
            for (var i = 0; i < _champions.Count; i++)
            {
                var championDescription = _champions[i];
                if (championDescription.Type == championType)
                {
                    return championDescription;
                }
            }
            return null;
        }

        /// <summary>
        /// Catalog ids of the champions flagged used, in insertion order; empty when none were
        /// used.
        /// </summary>
        internal int[] GetUsedChampionsCatalogIdentifiers()
        {
            var data = new List<int>(_champions.Count);
            foreach (var description in _champions)
            {
                if (!description.Used)
                {
                    continue;
                }
                data.Add(description.ChampionCatalogId);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Clears the used and dead flags on every entry; the entries, their health and other
        /// fields are kept.
        /// </summary>
        internal void Reset()
        {
            foreach (var description in _champions)
            {
                description.Used = false;
                description.Dead = false;
            }
        }
    }
}

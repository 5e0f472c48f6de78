/*
 * Wraps prefab lookups by asset type so each prefab is fetched from a provider on first use and
 * then cached. SyncAsset holds one type name and lazily asks its IPrefabProvider for a runner
 * prefab and a city-builder prefab. It drops each cached prefab when AssetsManager raises the
 * matching erase event. SyncAssetCollection copies a provider's asset list once at construction
 * and answers lookups by index or by type name over that copy. The Random extension picks one
 * element with Unity's random generator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SollaRix.Client.Collections.Syncronized.Providers;
using SollaRix.Client.Collections.Syncronized.Providers.Assets;
using SollaRix.Client.Extensions.EqualityComparers;

namespace SollaRix.Client.Collections.Syncronized
{
    [System.Serializable]
    public sealed class SyncAsset
    {
        public string Type;
        /// <summary>
        /// Set only by the two-argument constructor; the prefab getters call it whenever their
        /// cache is null.
        /// </summary>
        private readonly IPrefabProvider _provider;
        private GameObject _runnerPrefab;
        private GameObject _cityPrefab;

        /// <summary>
        /// Serial constructor
        /// </summary>
        public SyncAsset()
        {
        }

        /// <summary>
        /// Subscribes to the static erase events, so each later erase clears this instance's cached
        /// prefab for that mode and the next getter call asks the provider again.
        /// </summary>
        public SyncAsset(string type, IPrefabProvider provider)
        {
            Type = type;
            _provider = provider;

            AssetsManager.EraseRunnerLinks += OnEraseRunnerLinks;
            AssetsManager.EraseCitybuilderLinks += OnEraseCitybuilderLinks;
        }

        #region properties
        public GameObject RunnerPrefab
        {
            get
            {
                // The provider is called only while the cache is null, so a null result is not
                // kept and the next get asks again.
                return _runnerPrefab ?? (_runnerPrefab = _provider.GetPrefab(Type, PrefabMode.Runner));
            }
            set { _runnerPrefab = value; }
        }

        public GameObject CityPrefab
        {
            get
            {
                return _cityPrefab ?? (_cityPrefab = _provider.GetPrefab(Type, PrefabMode.CityBuilder));
            }
            set { _cityPrefab = value; }
        }
        #endregion

        #region helpers
        private void OnEraseRunnerLinks()
        {
            _runnerPrefab = null;
        }

        private void OnEraseCitybuilderLinks()
        {
            _cityPrefab = null;
        }
        #endregion
    }


    public sealed class SyncAssetCollection : IEnumerable<SyncAsset>
    {
        private readonly List<SyncAsset> _assets;

        private SyncAssetCollection(List<SyncAsset> assets)
        {
            _assets = assets;
        }

        /// <summary>
        /// The provider's assets are copied into a new list, so later changes to the provider's
        /// list do not show up here.
        /// </summary>
        public SyncAssetCollection(IAssetsProvider provider)
            : this(new List<SyncAsset>(provider.Assets))
        {
        }

        IEnumerator<SyncAsset> IEnumerable<SyncAsset>.GetEnumerator()
        {
            return _assets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _assets.GetEnumerator();
        }

        public int Count
        {
            get { return _assets.Count; }
        }

        public SyncAsset First
        {
            // Returns null instead of throwing when the collection is empty.
            get { return Count > 0 ? _assets[0] : null; }
        }

        public bool Contains(string type)
        {
            return FindAsset(type, _assets) != null;
        }

        public SyncAsset this[int index]
        {
            get { return _assets[index]; }
        }

        public SyncAsset GetItem(string type)
        {
            return FindAsset(type, _assets);
        }

        public string[] GetKeys()
        {
            string[] types = new string[_assets.Count];
            for (int i = 0, icount = _assets.Count; i < icount; i++)
            {
                types[i] = _assets[i].Type;
            }

            return types;
        }

        #region helpers
        /// <summary>
        /// Linear search by ordinal string equality; with duplicate types the earliest one wins,
        /// and an unknown type gives null.
        /// </summary>
        private static SyncAsset FindAsset(string type, IList<SyncAsset> list)
        {
            for (int i = 0, count = list.Count; i < count; ++i)
            {
                SyncAsset asset = list[i];
                if (asset.Type == type) return asset;
            }
            return null;
        }
        #endregion
    }
}

namespace Assets.Scripts.Client.Collections.Syncronized
{
    public static class SyncAssetCollectionExtensions
    {
        public static SollaRix.Client.Collections.Syncronized.SyncAsset Random(this SollaRix.Client.Collections.Syncronized.SyncAssetCollection collection)
        {
            // The integer Range excludes its upper bound, so the index runs from 0 to Count - 1;
            // the collection must not be empty.
            int i = UnityEngine.Random.Range(0, collection.Count);
            return collection[i];
        }
    }
}

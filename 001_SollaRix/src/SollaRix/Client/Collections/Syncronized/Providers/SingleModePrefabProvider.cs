/*
 * Resolves prefabs from single-path catalog entries indexed by name, for one mode chosen at
 * construction; prefabClass only labels the error message.
 */
using System.Collections.Generic;
using SollaRix.Client.Collections.Catalogs;
using UnityEngine;

namespace SollaRix.Client.Collections.Syncronized.Providers
{
    [System.Obsolete("Все коллекции ассетов должны быть парными")]
    public sealed class SingleModePrefabProvider : IPrefabProvider
    {
        #region Fields

        private readonly string _prefabClass;
        private readonly PrefabMode _mode;
        private readonly Dictionary<string, AssetCatalogEntry> _entries;

        #endregion

        public SingleModePrefabProvider(IList<AssetCatalogEntry> entries, PrefabMode mode, string prefabClass = "")
        {
            _prefabClass = prefabClass;
            _mode = mode;

            _entries = new Dictionary<string, AssetCatalogEntry>(entries.Count);
            for (int i = 0, c = entries.Count; i < c; i++)
            {
                var entry = entries[i];
                // Later entries with the same name replace earlier ones.
                _entries[entry.Name] = entry;
            }
        }

        #region Implementation of IPrefabProvider

        GameObject IPrefabProvider.GetPrefab(string type, PrefabMode mode)
        {
            // A mismatched mode is only logged, with the label and the configured mode; the lookup
            // below still runs and loads the entry's one path.
            if (mode != _mode)
            {
                Debug.LogError(string.Format("{0} prefabs are implemented for {1} only!", _prefabClass, _mode));
            }

            AssetCatalogEntry entry;
            // An unknown type returns null, and the same path is used for every mode.
            return _entries.TryGetValue(type, out entry) ? Resources.Load<GameObject>(entry.Path) : null;
        }

        #endregion
    }
}

/*
 * Does the same wrapping as the paired provider, but for single-path catalog entries. One
 * SingleModePrefabProvider, fixed to the given mode and labelled with prefabClass, is shared by
 * one SyncAsset per entry, created in list order. Duplicate names give duplicate SyncAssets, while
 * the shared provider keeps only the last entry for each name.
 */
using System.Collections.Generic;
using SollaRix.Client.Collections.Catalogs;
using SollaRix.Client.Collections.Syncronized.Providers;

namespace SollaRix.Client.Collections.Syncronized.Providers.Assets
{
    [System.Obsolete("Все коллекции ресурсов должны стать парными!")]
    public sealed class SingleModeCatalogAssetsProvider : IAssetsProvider
    {
        #region Fields

        private readonly SyncAsset[] _assets;

        #endregion

        /// <param name="entries">Asset catalog</param>
        /// <param name="mode">Prefab mode</param>
        /// <param name="prefabClass">User-defined name for returned prefabs</param>
        public SingleModeCatalogAssetsProvider(IList<AssetCatalogEntry> entries, PrefabMode mode, string prefabClass)
        {
            var prefabProvider = new SingleModePrefabProvider(entries, mode, prefabClass);
            _assets = new SyncAsset[entries.Count];
            for (int i = 0, c = entries.Count; i < c; i++)
            {
                _assets[i] = new SyncAsset(entries[i].Name, prefabProvider);
            }
        }

        #region Implementation of IAssetsProvider

        SyncAsset[] IAssetsProvider.Assets
        {
            get { return _assets; }
        }

        #endregion
    }
}

/*
 * Wraps a list of catalog pairs as sync assets. One DefaultPrefabProvider is built over the whole
 * list and shared, and each pair gets a SyncAsset with its name and that provider, in list order.
 * A null list throws from the provider constructor before the array is sized.
 */
using System.Collections.Generic;
using SollaRix.Client.Collections.Catalogs;
using SollaRix.Client.Collections.Syncronized.Providers;

namespace SollaRix.Client.Collections.Syncronized.Providers.Assets
{
    public sealed class PairedCatalogAssetsProvider : IAssetsProvider
    {
        #region Fields

        private readonly SyncAsset[] _assets;

        #endregion

        public PairedCatalogAssetsProvider(IList<AssetCatalogPair> pairs)
        {
            var prefabProvider = new DefaultPrefabProvider(pairs);
            _assets = new SyncAsset[pairs.Count];
            for (int i = 0, c = pairs.Count; i < c; i++)
            {
                _assets[i] = new SyncAsset(pairs[i].Name, prefabProvider);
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

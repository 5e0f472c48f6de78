using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaRix.Client.Collections
{
    /// <summary>
    /// Caches Resources.Load results by path, so repeated loads of one path return the same object.
    /// </summary>
    public sealed class ResourcesManager<TAsset> : IDisposable where TAsset : UnityEngine.Object
    {
        #region Fields

        private readonly Dictionary<string, TAsset> _assets = new Dictionary<string, TAsset>();

        #endregion

        #region Methods

        public TAsset Load(string path)
        {
            TAsset asset;
            if (_assets.TryGetValue(path, out asset))
            {
                return asset;
            }

            asset = Resources.Load<TAsset>(path);
            // A failed load caches null as well, and later calls return null without retrying.
            _assets[path] = asset;

            return asset;
        }

        /// <summary>
        /// Удаление ссылки на ассет для последующего удаления из памяти. Может приводить к сложносочиненному поведению/ошибкам.
        /// Использовать с осторожностью, например, в случаях глобального уничтожения ресурсов.
        /// </summary>
        public void Unload(string path)
        {
            TAsset asset;
            if (_assets.TryGetValue(path, out asset))
            {
                // The cache entry is kept, so a later Load for this path returns the same
                // reference.
                Unload(asset);
            }
        }

        /// <summary>
        /// Явное удаление ассета. Вероятно является UnityException в WP.
        /// </summary>
        public void Unload(UnityEngine.Object asset)
        {
            if (asset != null)
            {
                Resources.UnloadAsset(asset);
            }
        }

        /// <summary>
        /// Unloads every cached asset but leaves every path in the cache.
        /// </summary>
        public void UnloadAll()
        {
            var assetsArray = _assets.Values.ToArray();

            for (var i = 0; i < assetsArray.Length; ++i)
            {
                var asset = assetsArray[i];
                Unload(asset);
            }
        }

        #endregion

        /// <summary>
        /// Explicit implementation, so Dispose is reached only through IDisposable, for example a
        /// using block.
        /// </summary>
        void IDisposable.Dispose()
        {
            UnloadAll();
        }
    }
}

/*
 * A lazily created singleton that loads the asset catalog from Resources on first access and
 * caches it, plus a static teardown routine. UnloadAllResources first raises the runner and city
 * builder events so subscribers can drop their references. Only then does it ask Unity to unload
 * assets that nothing references anymore.
 */
using System;
using UnityEngine;
using SollaRix.Client.Collections.Catalogs;

namespace SollaRix.Client.Collections
{
    /// <summary>
    /// Общий менеджер централизованного хранения всех ресурсов игры
    /// </summary>
    public sealed class AssetsManager
    {
        #region Consts

        private const string ResourcesPath = "AssetsCatalogData";

        #endregion
        #region Singleton

        private static AssetsManager _instance;

        #endregion

        #region Fields

        private AssetsCatalogObject _assets;

        #endregion

        #region Events

        public static event Action EraseRunnerLinks;
        public static event Action EraseCitybuilderLinks;

        #endregion

        #region Singleton

        public static AssetsManager Instance
        {
            get { return _instance ?? (_instance = new AssetsManager()); }
        }

        #endregion

        #region Properties

        public AssetsCatalogObject Assets
        {
            get
            {
                if (_assets == null)
                {
                    _assets = Resources.Load(ResourcesPath, typeof(AssetsCatalogObject)) as AssetsCatalogObject;
                    // A failed load is not cached, so every later access retries and throws again.
                    if (_assets == null)
                    {
                        throw new Exception("CAN'T LOAD ASSET CATALOG");
                    }
                }
                return _assets;
            }
        }

        #endregion

        #region Methods 

        public static void UnloadAllResources()
        {
            if (EraseRunnerLinks != null) { EraseRunnerLinks(); }
            if (EraseCitybuilderLinks != null) { EraseCitybuilderLinks(); }
            // Runs after both events, since assets still referenced by a subscriber are not unused
            // and stay loaded.
            Resources.UnloadUnusedAssets();
        }
        #endregion
    }
}

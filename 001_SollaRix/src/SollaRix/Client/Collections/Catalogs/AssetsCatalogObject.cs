/*
 * Serializable data for the asset catalog ScriptableObject that AssetsManager loads. In each
 * category, an entry gives a name and one Resources path, while a pair gives a name with separate
 * runner and city builder paths. DefaultPrefabProvider chooses between those two paths by
 * PrefabMode.
 */
using SollaRix.Client.CityBuilder.Layouts;
using System;
using UnityEngine;

namespace SollaRix.Client.Collections.Catalogs
{
    /// <summary>
    /// Структура апи для хранения данных о каталоге игровых ресурсов
    /// </summary>
    [Serializable]
    public class AssetCatalogEntry
    {
        public string Name;
        public string Path;
    }

    [Serializable]
    public sealed class AssetCatalogPair
    {
        public string Name;
        public string RunPath;
        public string CityPath;
    }

    /// <summary>
    /// Класс для представления каталога ресурсов по категориям
    /// </summary>
    [Serializable]
    public sealed class AssetsCatalogObject : ScriptableObject
    {
        public AssetCatalogEntry[] Characters;
        public AssetCatalogPair[] Tiles;
        public AssetCatalogPair[] Traps;
        public AssetCatalogPair[] Buildings;
        public AssetCatalogPair[] Roadblocks;
        public AssetCatalogPair[] Skyboxes;
        public AssetCatalogEntry[] ResourceSacks;
        public AssetCatalogEntry[] ResourceLayouts;
        public AssetCatalogEntry[] Riggers;
        public AssetCatalogPair[] RuinedTraps;
        public AssetCatalogEntry[] ChampionGraves;
        /// <summary>
        /// Layout objects are stored inline here, not as paths. An array of this type is what
        /// LayoutsCollection.LoadFromAssets indexes by name.
        /// </summary>
        public GridLayout[] Layouts;
    }
}

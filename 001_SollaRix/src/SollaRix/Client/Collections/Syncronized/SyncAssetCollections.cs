/*
 * Holds one static SyncAssetCollection per kind of game asset, plus a LayoutsCollection, all built
 * from the catalog that AssetsManager.Instance exposes. LoadFromAssets must run before the
 * properties are read, since they stay null until then. Every assignment is guarded by a null
 * check, so calling it again only fills collections that are still missing and never rebuilds one
 * already loaded. GetCollection lets callers pick one of four of these collections from a
 * TileType.
 */
using System;
using UnityEngine;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Collections.Catalogs;
using SollaRix.Client.Collections.Syncronized.Providers.Assets;
using SollaRix.Client.Extensions.EqualityComparers;

namespace SollaRix.Client.Collections.Syncronized
{
    public static class SyncAssetCollections
    {
        public static SyncAssetCollection Characters { get; private set; }
        public static SyncAssetCollection Tiles { get; private set; }
        public static SyncAssetCollection Traps { get; private set; }
        public static SyncAssetCollection Buildings { get; private set; }
        public static SyncAssetCollection RoadBlocks { get; private set; }
        public static SyncAssetCollection Skyboxes { get; private set; }
        public static LayoutsCollection Layouts { get; private set; }

        public static SyncAssetCollection ResourceLayouts { get; private set; }
        public static SyncAssetCollection ResourceSacks { get; private set; }
        public static SyncAssetCollection Riggers { get; private set; }
        public static SyncAssetCollection RuinedTraps { get; private set; }
        public static SyncAssetCollection ChampionGraves { get; private set; }

        /// <summary>
        /// Maps only Tile, Trap, Building and RoadBlock; any other TileType throws
        /// NotImplementedException carrying the type's name, and before LoadFromAssets the returned
        /// value is null.
        /// </summary>
        public static SyncAssetCollection GetCollection(TileType type)
        {
            switch (type)
            {
                case TileType.Tile:
                    return Tiles;
                case TileType.Trap:
                    return Traps;
                case TileType.Building:
                    return Buildings;
                case TileType.RoadBlock:
                    return RoadBlocks;
                default:
                    throw new NotImplementedException(type.ToString());
            }
        }

        public static void LoadFromAssets()
        {
            var assetsCatalog = AssetsManager.Instance.Assets;

            // Buildings, tiles, traps, road blocks, skyboxes and ruined traps use a paired
            // provider over their catalog section, while the single-mode entries below fix one
            // PrefabMode and pass a label.
            if (Buildings == null)
                Buildings = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.Buildings));
            if (Tiles == null)
                Tiles = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.Tiles));
            if (Traps == null)
                Traps = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.Traps));
            if (RoadBlocks == null)
                RoadBlocks = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.Roadblocks));

            if (Skyboxes == null)
                Skyboxes = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.Skyboxes));

            // Layouts are built by LayoutsCollection's own loader rather than wrapped in a
            // SyncAssetCollection.
            if (Layouts == null)
                Layouts = LayoutsCollection.LoadFromAssets(AssetsManager.Instance.Assets.Layouts);

            // Characters and resource layouts are bound to PrefabMode.Runner, resource sacks and
            // riggers to PrefabMode.CityBuilder.
            if (Characters == null)
                Characters = new SyncAssetCollection(new SingleModeCatalogAssetsProvider(assetsCatalog.Characters, PrefabMode.Runner, "Characters"));
            if (ResourceLayouts == null)
                ResourceLayouts = new SyncAssetCollection(new SingleModeCatalogAssetsProvider(assetsCatalog.ResourceLayouts, PrefabMode.Runner, "Resource layouts"));
            if (ResourceSacks == null)
                ResourceSacks = new SyncAssetCollection(new SingleModeCatalogAssetsProvider(assetsCatalog.ResourceSacks, PrefabMode.CityBuilder, "Resource sacks"));
            if (Riggers == null)
                Riggers = new SyncAssetCollection(new SingleModeCatalogAssetsProvider(assetsCatalog.Riggers, PrefabMode.CityBuilder, "Riggers"));
            if (RuinedTraps == null)
                RuinedTraps = new SyncAssetCollection(new PairedCatalogAssetsProvider(assetsCatalog.RuinedTraps));
        }
    }
}

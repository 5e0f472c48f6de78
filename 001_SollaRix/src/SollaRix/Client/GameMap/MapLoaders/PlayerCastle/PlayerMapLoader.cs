using System;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.TileView;
using SollaRix.Client.CityBuilder.ViewSettings;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.IO;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    /// <summary>
    /// Builds a castle (the player's own, or one previewed before a raid) as selectable tile
    /// components and keeps them in MapContainer until UnloadMap.
    /// </summary>
    public sealed class PlayerMapLoader : IMapLoader
    {
        public static readonly PlayerMapLoader Instance = new PlayerMapLoader();

        private PlayerMapLoader()
        {
            AllowCameraInscribe = true;
        }

        /// <summary>
        /// Raised once the components of a castle exist.
        /// </summary>
        public event Action OnMapLoaded;

        /// <summary>
        /// Null while no castle is loaded.
        /// </summary>
        public MapContainer MapContainer { get; private set; }

        /// <summary>
        /// When set, the camera frames the whole castle after a load. A zoom or a finished map
        /// loading scenario clears it.
        /// </summary>
        public bool AllowCameraInscribe { get; set; }

        #region IMapLoader

        string IMapLoader.Name
        {
            get { return "PlayerCastle"; }
        }

        void IMapLoader.LoadMap(Map map, Transform transform)
        {
            if (map == null)
            {
                throw new ArgumentNullException("map");
            }
            var container = new MapContainer(map.Size);
            Load(container, map.Tiles, SyncAssetCollections.Tiles, transform);
            Load(container, map.Traps, SyncAssetCollections.Traps, transform);
            Load(container, map.Buildings, SyncAssetCollections.Buildings, transform);
            MapContainer = container;

            OnMapLoaded.SafeInvoke();
            if (AllowCameraInscribe && CameraController.Instance != null)
            {
                CameraController.Instance.Inscribe();
            }
        }

        /// <summary>
        /// The objects go with the map game object; only the container is dropped here.
        /// </summary>
        void IMapLoader.UnloadMap()
        {
            MapContainer = null;
        }

        #endregion

        /// <summary>
        /// A map piece without colliders (road blocks, graves); the caller parents it. The layout
        /// comes from the prefab content, or from the layouts catalogue.
        /// </summary>
        public static TileComponent CreateTileComponent(Tile tile, Object prefab)
        {
            return CreateTileComponent(new Structure(tile), prefab);
        }

        /// <summary>
        /// A map piece that can be tapped and dragged: like CreateTileComponent, plus a layout
        /// (traps without one get the one-cell trap layout), colliders over its cells and a state
        /// controller for its selection look.
        /// </summary>
        public static TileComponent CreateDragableTileComponent(Structure structure, GameObject prefab)
        {
            var tileComponent = CreateTileComponent(structure, prefab);
            if (tileComponent.Layout == null && tileComponent.TileType == TileType.Trap && tileComponent.View.ContentGameObject != null)
            {
                tileComponent.Layout = AttachOneCellLayout(tileComponent.View.ContentGameObject);
            }
            if (tileComponent.Layout == null)
            {
                Debug.LogError("Layout not found for " + structure.Type, tileComponent);
                return tileComponent;
            }
            tileComponent.Colliders = TileCollidersController.CreateController(tileComponent);
            tileComponent.SyncPositionAndRotation();
            if (tileComponent.GetComponent<TileStateController>() == null)
            {
                tileComponent.gameObject.AddComponent<TileStateController>();
            }
            return tileComponent;
        }

        /// <summary>
        /// The object is inactive while the layout is attached, so the layout's Awake (which
        /// computes its bounds) runs once its one-cell markers are set.
        /// </summary>
        internal static TileGridLayout AttachOneCellLayout(GameObject gameObject)
        {
            var active = gameObject.activeSelf;
            gameObject.SetActive(false);
            var layout = TileGridLayout.AttachTrapLayout(gameObject);
            gameObject.SetActive(active);
            layout.Awake();
            return layout;
        }

        private static TileComponent CreateTileComponent(Structure structure, Object prefab)
        {
            var gameObject = new GameObject(structure.Type);
            var tileComponent = gameObject.AddComponent<TileComponent>();
            // The catalog id has to be known before Structure is assigned, since road tiles look
            // their catalog item up while their rotation is folded.
            if (!CityBuilderController.Instance.DeveloperModeEnabled)
            {
                tileComponent.CatalogId = ReferenceDataScenario.Instance.GetCatalogId(structure.Type);
            }
            tileComponent.Structure = structure;
            gameObject.transform.position = GameMath.RealPosition(tileComponent.Position);

            var prefabGameObject = prefab as GameObject;
            var settings = prefabGameObject != null ? prefabGameObject.GetComponent<ViewSettingsBase>() : null;
            tileComponent.View = settings != null
                ? settings.GetView(tileComponent)
                : gameObject.AddComponent<TileViewComponent>();
            tileComponent.View.Initialize(tileComponent, prefab);

            var content = tileComponent.View.ContentGameObject;
            tileComponent.Layout = content != null ? content.GetComponent<TileGridLayout>() : null;
            if (tileComponent.Layout == null && SyncAssetCollections.Layouts != null && SyncAssetCollections.Layouts.Contains(structure.Type))
            {
                tileComponent.Layout = SyncAssetCollections.Layouts.GetItem(structure.Type);
            }
            tileComponent.View.DisplayRotation(tileComponent.Rotation);
            return tileComponent;
        }

        private static void Load(MapContainer container, Structure[] structures, SyncAssetCollection collection, Transform transform)
        {
            if (structures == null)
            {
                return;
            }
            for (int i = 0, count = structures.Length; i < count; i++)
            {
                var structure = structures[i];
                if (!collection.Contains(structure.Type))
                {
                    Debug.LogError(string.Format("{0} not found in assets collection", structure.Type));
                    continue;
                }
                var tileComponent = CreateDragableTileComponent(structure, collection.GetItem(structure.Type).CityPrefab);
                tileComponent.transform.parent = transform;
                container.Add(tileComponent);
            }
        }
    }
}

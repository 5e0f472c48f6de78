using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Services;
using SollaRix.Services.MapFormats.v4;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.DevelopmentEditor
{
    /// <summary>
    /// Developer city editor (developer mode, no server): put on the city builder's map object, it
    /// opens an empty castle of the default size for the CityEditor screen to fill. Edits stay in
    /// the castle loader's container, which the editor shows: the editor starts no network, so it
    /// has no catalog for the defence rating that MapManager.LoadMapChanged sums. The editor has
    /// no Apply button: a drop that leaves every touched piece valid applies the edit, as
    /// CityEditor applies a valid placement.
    /// </summary>
    public sealed class CityEditorComponent : MonoBehaviour
    {
        private void Start()
        {
            ObjectsDragController.Instance.DragStopped += OnDragStopped;
            if (PlayerMapLoader.Instance.MapContainer != null)
            {
                return;
            }
            var gameConst = SingletonResourcesAsset<GameConst>.Instance;
            var map = new Map
            {
                Name = "CityEditor",
                Size = gameConst.PlayerDefaultMapSize,
                SkyboxType = gameConst.PlayerDefaultMapSkybox,
                Tiles = new Structure[0],
                Traps = new Structure[0],
                Buildings = new Structure[0],
                WayPoints = new Pointer[0]
            };
            ((IMapLoader)PlayerMapLoader.Instance).LoadMap(map, transform);
            MapManager.Instance.LoadMapChanged(map);
        }

        private void OnDestroy()
        {
            ObjectsDragController.Instance.DragStopped -= OnDragStopped;
        }

        private static void OnDragStopped(ObjectsDragController dragController, TileComponent tileComponent)
        {
            var editController = EditController.Instance;
            if (editController.Active && editController.ChangesValid)
            {
                editController.Deactivate(false);
            }
        }
    }
}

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
    /// opens an empty castle of the default size for the CityEditor screen to fill, and each
    /// applied edit becomes the current map, which "run castle" then raids.
    /// </summary>
    public sealed class CityEditorComponent : MonoBehaviour
    {
        private void Start()
        {
            EditController.Instance.Deactivated += OnEditDeactivated;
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
            EditController.Instance.Deactivated -= OnEditDeactivated;
        }

        private static void OnEditDeactivated(EditController editController, bool revertChanges)
        {
            if (revertChanges)
            {
                return;
            }
            var map = MapConverter.Convert(PlayerMapLoader.Instance.MapContainer);
            if (map != null)
            {
                MapManager.Instance.LoadMapChanged(map);
            }
        }
    }
}

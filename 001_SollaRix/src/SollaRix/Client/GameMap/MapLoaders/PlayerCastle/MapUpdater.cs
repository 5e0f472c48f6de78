using System.Collections.Generic;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.MapFormats.v4;

namespace SollaRix.Client.GameMap.MapLoaders.PlayerCastle
{
    /// <summary>
    /// Carries catalog changes the server confirmed (an upgrade that finished or was cancelled)
    /// into the player's common-form map: ValidateType notes that a client id now stands for a
    /// catalog item, SyncServerData writes the noted titles into the map.
    /// </summary>
    public static class MapUpdater
    {
        private static readonly Dictionary<int, int> PendingTypes = new Dictionary<int, int>();

        public static void ValidateType(int clientId, int catalogId)
        {
            PendingTypes[clientId] = catalogId;
        }

        /// <summary>
        /// True when at least one structure changed its type. The noted changes are dropped
        /// either way, so they are applied once.
        /// </summary>
        public static bool SyncServerData(Map map)
        {
            if (map == null || PendingTypes.Count == 0)
            {
                PendingTypes.Clear();
                return false;
            }
            var changed = Sync(map.Tiles) | Sync(map.Traps) | Sync(map.Buildings);
            PendingTypes.Clear();
            return changed;
        }

        private static bool Sync(SollaRix.Services.Structure[] structures)
        {
            if (structures == null)
            {
                return false;
            }
            var changed = false;
            for (int i = 0, count = structures.Length; i < count; i++)
            {
                int catalogId;
                if (!PendingTypes.TryGetValue(structures[i].Id, out catalogId))
                {
                    continue;
                }
                var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
                if (catalogItem != null && structures[i].Type != catalogItem.Title)
                {
                    structures[i].Type = catalogItem.Title;
                    changed = true;
                }
            }
            return changed;
        }
    }
}

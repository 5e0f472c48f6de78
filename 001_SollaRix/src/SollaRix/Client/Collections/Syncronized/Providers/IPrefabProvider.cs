/*
 * Looks up a prefab GameObject by type string and PrefabMode.
 */
using UnityEngine;

namespace SollaRix.Client.Collections.Syncronized.Providers
{
    public interface IPrefabProvider
    {
        GameObject GetPrefab(string type, PrefabMode mode);
    }
}

/*
 * Debug helper that spawns the runner prefab of the first character in the synchronized asset
 * collection at the world origin and parents it under the map transform.
 */
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.GameMap;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.UIControllers
{
    sealed public class UIDebugLoadChampionButton: MonoBehaviour
    {
        public void OnClick()
        {
            var  go = Instantiate(SyncAssetCollections.Characters.First.RunnerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            
            if (go != null)
            {
                go.transform.parent = MapManager.Instance.MapTransform;
            }
        }
    }
}

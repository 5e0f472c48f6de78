/*
 * On Awake, places one instance of the spark prefab under each descendant transform of the
 * positions root, so every such descendant becomes a spark anchor.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Client.FX.Raid
{
    public class TrapFXWickSparks : MonoBehaviour
    {
        [SerializeField]
        private Transform _sparksPositions;

        [SerializeField]
	    private GameObject _sparkEffect;

        private void Awake()
        {
            if (_sparksPositions == null)
            {
                Debug.LogError("TrapFXWickSparks: No spark positions attached!");
                return;
            }

            if (_sparkEffect == null)
            {
                Debug.LogError("TrapFXWickSparks: No spark effect attached!");
                return;
            }

            // GetComponentsInChildren also returns the root's own Transform, so it is filtered
            // out. By default, inactive children are not returned.
            var transforms = _sparksPositions.GetComponentsInChildren<Transform>().Where(t => t != _sparksPositions);
            foreach (var spark in transforms)
            {
                var go = (GameObject)Instantiate(_sparkEffect);
                if (go == null)
                {
                    Debug.LogError("TrapFXWickSparks: unable to instantiate spark!");
                    continue;
                }

                // Passing false as worldPositionStays keeps the prefab's local offset relative to
                // its anchor.
                go.transform.SetParent(spark, false);
            }
        }
    }
}

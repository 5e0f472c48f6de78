/*
 * Hands the first AudioSource found on this object or its children to MusicManager as a continuous
 * sound at Start.
 */
using UnityEngine;

namespace Assets.Scripts.Client.FX.Raid
{
    public class RaidContinousSoundComponent : MonoBehaviour
    {
        private void Start()
        {
            var sourceSound = GetComponentInChildren<AudioSource>();
            if (sourceSound == null)
            {
                Debug.LogError("Sound isn't assigned");
                return;
            }

            SollaRix.Client.UI.MusicManager.StartContinousSound(sourceSound);
        }
    }
}

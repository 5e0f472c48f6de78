/*
 * Plays a button click sound through MusicManager: the clip assigned in ClickSound if one is set,
 * otherwise the shared default tap sound.
 */
using SollaRix.Client.UI;
using UnityEngine;

namespace Assets.Scripts.UIControllers
{
    public class PlayButtonClickSound : MonoBehaviour
    {
        public AudioClip ClickSound;
        
        public void OnClick()
        {
            if (ClickSound == null)
            {
                MusicManager.PlayButtonTapSound();    
            }
            else
            {
                MusicManager.PlaySound(ClickSound, "ClickSound");
            }
            
        }
    }
}

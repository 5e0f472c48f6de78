/*
 * Attacker side of the replay panel, adding star icons to the defender's labels.
 */
using System;
using SollaRix.Client;
using UnityEngine;

namespace SollaRix.UIScreens.Replay.Controls
{
    [Serializable]
    public sealed class AttackerPanelControls : DefenderPanelControls
    {
        public GameObject[] Stars;

        /// <summary>
        /// Shows the first count stars and hides the rest: count 2 with 3 stars activates indexes 0
        /// and 1. A count of 0 or less hides all stars, and a count at or above the length shows
        /// all.
        /// </summary>
        public void ShowStars(int count)
        {
            for (int i = 0, length = Stars.Length; i < length; i++)
            {
                var star = Stars[i];
                if (star != null)
                {
                    star.SetActive(i < count);
                }
            }
        }
    }
}

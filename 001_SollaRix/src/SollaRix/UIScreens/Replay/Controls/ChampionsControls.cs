/*
 * Lays out the replay's champion slots, filling them by index and marking one as selected.
 */
using System;
using SollaRix.Client;
using UnityEngine;

namespace SollaRix.UIScreens.Replay.Controls
{
    [Serializable]
    public sealed class ChampionsControls
    {
        public ChampionItemControls[] Items;

        /// <summary>
        /// All slots are hidden first, so slots beyond the champions array stay hidden. The array
        /// must not be longer than Items, since each index is read from Items directly.
        /// </summary>
        public void ShowChampions(string[] champions)
        {
            HideItems();
            for (int championIndex = 0, length = champions.Length; championIndex < length; championIndex++)
            {
                var item = Items[championIndex];
                if (item != null)
                {
                    item.ShowChampion(champions[championIndex]);
                    // Every shown champion starts at full health 1, whatever the previous replay
                    // left.
                    item.Health = 1;
                }
            }
        }

        /// <summary>
        /// Items is not null-checked here, unlike in the other loops. An index outside the range,
        /// such as -1, deselects every slot.
        /// </summary>
        public void SelectChampion(int index)
        {
            for (int i = 0, length = Items.Length; i < length; i++)
            {
                var item = Items[i];
                item.IsSelected = i == index;
            }
        }

        private void HideItems()
        {
            for (int i = 0, length = Items.Length; i < length; i++)
            {
                var championItemControls = Items[i];
                if (championItemControls != null)
                {
                    championItemControls.gameObject.SetActive(false);
                }
            }
        }
    }
}

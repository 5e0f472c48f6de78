/*
 * Row of stars for the summary screen: ShowStars(2) with three stars shows the first two and hides
 * the third, and unassigned slots are skipped.
 */
namespace SollaRix.UIScreens.ReplayEnd.Controls {
    using System;
    using UnityEngine;

    [Serializable]
    public sealed class ProgressControls {
        public GameObject[] Stars;

        public void ShowStars(int count) {
            for (int index = 0, length = Stars.Length; index < length; index++) {
                var star = Stars[index];

                if (star != null) {
                    star.SetActive(index < count);
                }
            }
        }
    }
}

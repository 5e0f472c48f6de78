/*
 * Shows the one portrait whose GameObject name equals championType and hides the rest; with no
 * match all are hidden, and null slots are skipped.
 */
using UnityEngine;

public class ChampionIconController : MonoBehaviour
{
    public GameObject[] Portraits;

    public void ShowPortrait(string championType)
    {
        for (int i = 0, len = Portraits.Length; i < len; i++)
        {
            GameObject portrait = Portraits[i];
            if (portrait != null)
            {
                portrait.SetActive(portrait.name == championType);
            }
        }
    }
}

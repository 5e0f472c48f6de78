/*
 * Shows one star icon per earned raid star, driven by RaidController's StarsAmountChanged event
 * once Initialize subscribes; disabling unsubscribes, and nothing subscribes again until
 * Initialize is called again.
 */
using SollaRix.Client.Mechanics.Raid;
using UnityEngine;


public class RaidStarsController : MonoBehaviour
{
    public UISprite[] StarIcons;

    public void Initialize()
    {
        RaidController.Instance.StarsAmountChanged += OnStarsAmountChanged;
        // Starts with every star hidden.
        OnStarsAmountChanged(0);
    }
    
    private void OnDisable()
    {
        RaidController.Instance.StarsAmountChanged -= OnStarsAmountChanged;
    }

    private void OnStarsAmountChanged(int amount)
    {
        for (int i = 0; i < StarIcons.Length; i++)
        {
            var iconGo = StarIcons[i];
            if (iconGo == null || iconGo.gameObject == null)
            {
                Debug.LogError(string.Format("Icon for star {0} not found!", i));
                continue;
            }
            // Icon i shows when i < amount: with amount 2 and three icons, icons 0 and 1 show and
            // icon 2 hides.
            iconGo.gameObject.SetActive(i < amount);
        }
    }
}

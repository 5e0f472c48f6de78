/*
 * Shows the window background while this object is enabled, with a callback that deactivates this
 * object, and removes it when disabled.
 */
using SollaRix.Client.UI;
using UnityEngine;

public class PanelWithBackgroundController : MonoBehaviour
{
    protected void OnEnable()
    {
        GameUI.Instance.EnableWindowBackground(Hide);
    }

    protected void OnDisable()
    {
        GameUI.Instance.DisableWindowBackground();
    }
	
	private void Hide()
    {
        gameObject.SetActive(false);
    }
}

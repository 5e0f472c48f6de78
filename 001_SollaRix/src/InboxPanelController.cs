/*
 * Inbox panel that hands the current event list to every section controller each time it becomes
 * enabled, then activates the first section. The close button and the window background both hide
 * the panel by deactivating its game object.
 */
using Assets.Scripts.UIControllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events;
using SollaRix.UIScreens.Inbox;
using UnityEngine;

public class InboxPanelController : MonoBehaviour
{
    public UIButtonController CloseButton;
    public UIWindowBackgroundController WindowBackground;

    public InboxSectionControllerBase[] SectionControllers;

    private void Awake()
    {
        if(CloseButton != null)
        {
            CloseButton.Click += OnCloseButtonClick;
        }
        else
        {
            Debug.LogError("CloseButton reference missing", this);
        }

        if(WindowBackground != null)
        {
            WindowBackground.Click += WindowBackgroundOnClick;
        }
        else
        {
            Debug.LogError("WindowBackground reference missing", this);
        }
    }

    private void OnEnable()
    {
        Show();
    }

    public void Show()
    {
        var itemContainers = InboxEventsScenario.Instance.EventItems;
        for (int i = 0, count = SectionControllers.Length; i < count; i++)
        {
            var sectionController = SectionControllers[i];
            sectionController.Initialize(itemContainers, this);
        }

        // Needs at least one section controller. The first one is always activated, and the other
        // sections are not deactivated here.
        Activate(SectionControllers[0]);

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Activate(InboxSectionControllerBase section)
    {
        section.gameObject.SetActive(true);
        section.Activate();
    }

    private void OnCloseButtonClick(UIButtonController obj)
    {
        gameObject.SetActive(false);
    }

    private void WindowBackgroundOnClick(UIWindowBackgroundController uiWindowBackgroundController)
    {
        gameObject.SetActive(false);
    }
}

/*
 * Tabbed journal panel that switches between section controllers and keeps them fed with inbox
 * events. Awake wires the close button and every tab, subscribes to event list updates and fills
 * all sections once. Each update hands the full list to every section, and each section filters it
 * itself. Enabling the panel shows the last active section, or the initial one the first time. It
 * also registers a window background whose click closes the panel.
 */
using System;
using Assets.Scripts;
using Assets.Scripts.UIControllers;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Events;
using SollaRix.UIScreens.Inbox.Journal;
using UnityEngine;

public class InboxJournalPanelController : MonoBehaviour
{
    [Serializable]
    public class Section
    {
        public UIButtonController tab;
        public GameObject activeView;
        public GameObject inactiveView;
        public InboxJournalSectionControllerBase section;
    }

    public UIButtonController CloseButton;
    public Section[] sections;
    public int initialSection;
    /// <summary>
    /// -1 means no section has been shown yet, so the first OnEnable falls back to initialSection.
    /// </summary>
    private int currentSection = -1;

    private void Awake()
    {
        if (CloseButton != null)
        {
            CloseButton.Click += OnCloseButtonClick;
        }
        else
        {
            Debug.LogError("CloseButton reference missing", this);
        }

        for (var i = 0; i < sections.Length; i++)
        {
            sections[i].tab.Click += OnTabClick;
        }

        InboxEventsScenario.Instance.EventItemsUpdated += UpdateEvents;

        // Awake runs before the first OnEnable, so the sections already hold rows before one is
        // activated.
        UpdateEvents();
    }

    void OnEnable()
    {
        Activate(currentSection);

        GameUI.Instance.EnableWindowBackground(() => OnCloseButtonClick(null));
    }

    void OnDisable()
    {
        GameUI.Instance.DisableWindowBackground();
    }

    private void OnDestroy()
    {
        if (CloseButton != null)
        {
            CloseButton.Click -= OnCloseButtonClick;
        }

        InboxEventsScenario.Instance.EventItemsUpdated -= UpdateEvents;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Activate(int sectionIndex)
    {
        var sectionCount = sections.Length;

        // Deactivate the current section
        if (currentSection >= 0 && currentSection < sectionCount)
        {
            sections[currentSection].section.gameObject.SetActive(false);
            sections[currentSection].inactiveView.SetActive(true);
            sections[currentSection].activeView.SetActive(false);
        }

        // An out-of-range index selects initialSection instead. The -1 from the first OnEnable is
        // one such index.
        if (sectionIndex < 0 || sectionIndex >= sectionCount)
        {
            // If not valid index is passed, activate default one
            sectionIndex = initialSection;
        }

        var section = sections[sectionIndex].section;
        section.gameObject.SetActive(true);
        // Repositions the section's grid now that its game object is active.
        section.Activate();

        sections[sectionIndex].activeView.SetActive(true);
        sections[sectionIndex].inactiveView.SetActive(false);

        currentSection = sectionIndex;
    }

    private void UpdateEvents()
    {
        var itemContainers = InboxEventsScenario.Instance.EventItems;

        for (int i = 0; i < sections.Length; i++)
        {
            sections[i].section.Initialize(itemContainers, this);
        }
    }

    private void OnTabClick(UIButtonController button)
    {
        // Tabs are matched by reference to the clicked button. A button that belongs to no section
        // is ignored.
        var index = Array.FindIndex(sections, x => x.tab == button);
        if (index != -1)
        {
            Activate(index);
        }
    }

    private void OnCloseButtonClick(UIButtonController obj)
    {
        Hide();
    }
}

/*
 * Contract for inbox sections. Initialize receives the event list and the owning panel, and
 * Activate runs when the section is shown.
 */
using System.Collections.Generic;
using SollaRix.Services.Containers.Events;
using UnityEngine;

namespace SollaRix.UIScreens.Inbox
{
    public abstract class InboxSectionControllerBase : MonoBehaviour
    {
        public abstract void Activate();
        public abstract void Initialize(IList<EventItemContainer> eventItemContainers, InboxPanelController inboxPanelController);
    }
}

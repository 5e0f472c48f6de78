/*
 * Reacts once to the inbox events list being updated. It collects the events not yet viewed into
 * NewEventItemContainers and, if there are any, sends their ids to the network layer to be marked
 * as viewed. The handler unsubscribes itself on its first call, so later updates are ignored until
 * Start hooks it again.
 */
using System.Collections.Generic;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events;
using System.Linq;

namespace SollaRix.Client.Mechanics.Inbox
{
    public sealed class InboxMessageManager : IGameLogicActivity
    {
        public static readonly InboxMessageManager Instance = new InboxMessageManager();

        void IGameLogicActivity.Start()
        {
            InboxEventsScenario.Instance.EventItemsUpdated += OnEventItemsUpdated;
        }

        void IGameLogicActivity.Update()
        {
        }

        void IGameLogicActivity.Stop()
        {
            InboxEventsScenario.Instance.EventItemsUpdated -= OnEventItemsUpdated;
        }

        void IGameLogicActivity.Destroy()
        {
        }

        /// <summary>
        /// Stays null until the first update arrives; after that it holds the events that were
        /// unviewed at that moment, even once they have been reported.
        /// </summary>
        public IList<EventItemContainer> NewEventItemContainers
        {
            get;
            private set;
        }

        private void OnEventItemsUpdated()
        {
            InboxEventsScenario.Instance.EventItemsUpdated -= OnEventItemsUpdated;
            var events = InboxEventsScenario.Instance.EventItems;
            NewEventItemContainers = events.Where(item => !item.Viewed).ToList();
            // With nothing new, no network request is sent.
            if (NewEventItemContainers.Count <= 0)
            {
                return;
            }
            var checkViewedEventsContainer = new CheckViewedEventsContainer {EventIds = NewEventItemContainers.Select(item => item.Id).ToArray()};
            NetworkLogic.Instance.Events.CheckAsViewed(checkViewedEventsContainer);
        }
    }
}

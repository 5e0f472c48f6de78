/*
 * Keeps the client's list of inbox event items: it fills the list from the instance repository
 * once repositories finish loading, appends each event pushed by the server, and raises
 * EventItemsUpdated after every change. Both the startup load and the obsolete GetEvents request
 * end in OnGetEventsResponse, which replaces the whole list. EventItems is null until Start runs,
 * so CommitRevenge needs Start first.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Events.Raid;

namespace SollaRix.Client.Network.Scenarios
{
    public sealed class InboxEventsScenario : INetworkScenario
    {
        private InboxEventsScenario()
        {
        }

        public static readonly InboxEventsScenario Instance = new InboxEventsScenario();

        public event Action EventItemsUpdated;
        
        void INetworkScenario.Start()
        {
            //The client loads the events collection from the login container in Startup
            //This had been done instead of the initial request of the events from the ExternalEvents controller
            EventItems = new List<EventItemContainer>();

            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
            NetworkLogic.Instance.Events.NewEventResponse += OnNewEventResponse;
        }

        void INetworkScenario.Stop()
        {
            // Only the update subscribers are dropped; the list keeps its items until the next
            // Start replaces it.
            EventItemsUpdated = null;

            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
            NetworkLogic.Instance.Events.NewEventResponse -= OnNewEventResponse;
        }

        public List<EventItemContainer> EventItems { get; private set; }

        /// <summary>
        /// Marks the first raid event with a matching id as revenged locally and sends
        /// CommitRevenge once; if no event matches, no request is sent.
        /// </summary>
        public void CommitRevenge(int raidId)
        {
            foreach (var eventItemContainer in EventItems)
            {
                var raidContainer = eventItemContainer.Content as EventRaidInfoContainer;

                if (raidContainer != null && raidContainer.RaidId == raidId)
                {
                    raidContainer.Revenged = true;

                    NetworkLogic.Instance.Raid.CommitRevenge(raidId);

                    break;
                }
            }
        }

        #region User Interaction Processing

        [Obsolete("Сейчас не используется. Оставлено на случай, если необходимо будет обновить данные")]
        public void GetEvents()
        {
            NetworkLogic.Instance.Events.GetEventsResponse += OnGetEventsResponse;
            NetworkLogic.Instance.Events.GetEvents();
        }

        #endregion User Interaction Processing

        #region Network Interaction Events

        private void OnLoadRepositoriesFinished(Services.Containers.Startup.DesignDataRepositoryContainer design, Services.Containers.Startup.InstanceDataRepositoryContainer instance)
        {
            // Wrapping the repository events in an EventListContainer reuses the
            // replace-and-notify path of a GetEvents reply; a null or empty array yields an empty
            // list and still raises the update.
            var events = new List<EventItemContainer>();

            if (instance.Events != null && instance.Events.Length > 0)
            {
                events.AddRange(instance.Events);
            }

            OnGetEventsResponse(new EventListContainer { EventItemContainers = events });
        }

        private void OnNewEventResponse(EventItemContainer container)
        {
            // Pushed events are appended without a duplicate check and without reordering.
            EventItems.Add(container);

            EventItemsUpdated.SafeInvoke();
        }

        private void OnGetEventsResponse(EventListContainer container)
        {
            // Removing the handler does nothing when this runs from the repository path, where it
            // was never attached.
            NetworkLogic.Instance.Events.GetEventsResponse -= OnGetEventsResponse;

            EventItems.Clear();

            if (container.EventItemContainers != null)
            {
                EventItems.AddRange(container.EventItemContainers);
            }

            EventItemsUpdated.SafeInvoke();
        }

        #endregion Network Interaction Events
    }
}

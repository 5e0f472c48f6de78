using GooglePlayGames.BasicApi;
using System;
using System.Collections.Generic;
namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Interface for the Events API
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves all events from the server
        /// </summary>
        /// <param name="source">Whether to read from the local cache or go the network.</param>
        /// <param name="callback">Called when the call completes</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves an event from the server with the given eventId.
        /// </summary>
        /// <param name="source">Whether to read from the local cache or go the network.</param>
        /// <param name="eventId">The event id to be fetched</param>
        /// <param name="callback">Called when the call completes</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Internally increments the local cached copy of an event.
        /// </summary>
        /// <param name="eventId">The event id to increment</param>
        /// <param name="stepsToIncrement">number of steps to increment the event</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Both fetch methods return at once and report later through their callbacks.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all of the events defined for this application.  This method
        /// will be invoked asynchronously when the data has been loaded.
        /// </summary>
        /// <param name="source">Where to fetch the data from.</param>
        /// <param name="callback">The callback to invoke when the data is loaded.</param>
        void FetchAllEvents(DataSource source,
                            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the events with the given ids.  This method
        /// will be invoked asynchronously when the data has been loaded.
        /// </summary>
        /// <param name="source">Where to fetch the data from.</param>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="callback">The callback to invoke when the data is loaded.</param>
        void FetchEvent(DataSource source, string eventId,
                        Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event with the given id by the number of steps.
        /// </summary>
        /// <param name="eventId">The id of the event to increment.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
        /// <summary>
        /// An interface to the events client
        /// </summary>
        public interface IEventsClient
        {
                /// <summary>
                ///  Asynchrously loads the current event data for all events.
                /// </summary>
                /// <param name="source">Data source.</param>
                /// <param name="callback">A method to call when events are loaded.</param>
                void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

                /// <summary>
                /// Asynchrously loads the current event data for a specific event.
                /// </summary>
                /// <param name="source">Data source.</param>
                /// <param name="eventId">The event id for the information to be retrieved.</param>
                /// <param name="callback">A method to call when the event is loaded.</param>
                void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

                /// <summary>
                /// Increments an event by the given value (guaranteed to be positive)
                /// </summary>
                /// <param name="eventId">Event identifier.</param>
                /// <param name="stepsToIncrement">Steps to increment.</param>
                void IncrementEvent(string eventId, uint stepsToIncrement);

        }
}

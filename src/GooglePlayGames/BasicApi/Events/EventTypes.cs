/*
 * Declares event visibility values and a client contract for fetching all events, or one by id,
 * from a chosen data source, and for incrementing an event by unsigned steps; fetch results arrive
 * through callbacks with a response status.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events {

    public enum EventVisibility {
        Hidden = 1,
        Revealed = 2
    }

    public interface IEventsClient {
        void FetchAllEvents (DataSource source, Action<ResponseStatus, List<IEvent>> callback);
        void FetchEvent (DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
        void IncrementEvent (string eventId, uint stepsToIncrement);
    }

}

/*
 * Keeps exactly one event object per event type. The first GetEvent call for a type creates it,
 * and later calls return that same object. The lock lets concurrent callers share one instance.
 */
using System;
using System.Collections.Generic;

namespace Common.Events
{
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public T GetEvent<T>() where T : EventBase, new()
        {
            lock (events)
            {
                EventBase existingEvent = null;

                if (!events.TryGetValue(typeof(T), out existingEvent))
                {
                    T newEvent = new T();
                    events[typeof(T)] = newEvent;
                    return newEvent;
                }

                return (T)existingEvent;
            }
        }
    }
}

/*
 * Pub-sub event carrying EnableStatusChangedEventArgs to each subscriber on publish.
 */
using Common.Events;
using DotNet_Windows_UI.EventArguments;

namespace Events
{
    public class EnableStatusChangedEvent : PubSubEvent<EnableStatusChangedEventArgs>
    {
    }
}

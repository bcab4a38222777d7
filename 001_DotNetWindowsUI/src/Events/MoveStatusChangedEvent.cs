/*
 * Pub-sub event carrying MoveStatusChangedEventArgs to each subscriber on publish.
 */
using Common.Events;
using DotNet_Windows_UI.EventArguments;

namespace Events
{
    public class MoveStatusChangedEvent : PubSubEvent<MoveStatusChangedEventArgs>
    {
    }
}

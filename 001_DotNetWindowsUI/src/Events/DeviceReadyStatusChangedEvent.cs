/*
 * Pub-sub event carrying DeviceReadyStatusChangedEventArgs to each subscriber on publish.
 */
using Common.Events;
using DotNet_Windows_UI.EventArguments;

namespace Events
{
    public class DeviceReadyStatusChangedEvent : PubSubEvent<DeviceReadyStatusChangedEventArgs>
    {
    }
}

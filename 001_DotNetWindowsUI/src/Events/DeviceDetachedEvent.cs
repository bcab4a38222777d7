/*
 * Pub-sub event whose subscribers each receive a string payload when published.
 */
using Common.Events;

namespace Events
{
    public class DeviceDetachedEvent : PubSubEvent<string>
    {
    }
}

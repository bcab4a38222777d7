/*
 * Pub-sub event whose subscribers receive an integer payload when published.
 */
using Common.Events;

namespace Events
{
    public class MaxLogCountChangedEvent : PubSubEvent<int>
    {
    }
}

using System;

namespace Common.Events
{
    /// <summary>
    /// One subscriber of an event.
    /// </summary>
    public interface IEventSubscription
    {
        SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>
        /// Returns the action that delivers a publish's arguments to the subscriber, or null once
        /// the subscriber is gone.
        /// </summary>
        Action<object[]> GetExecutionStrategy();
    }
}

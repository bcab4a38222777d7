using System;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Creates a logging subscription that sends log items at the given level and category filters
    /// to a handler.
    /// </summary>
    internal interface ILoggingSubscriptionFactory
    {
        /// <summary>
        /// The returned ILoggingSubscription lets the caller unsubscribe the handler later.
        /// </summary>
        ILoggingSubscription Create(EventHandler<LogItemAddedEventArgs> logHandler, LogLevel level,
            Thorlabs.MotionControl.XA.LogCategoryFilters categoryFilters);
    }
}

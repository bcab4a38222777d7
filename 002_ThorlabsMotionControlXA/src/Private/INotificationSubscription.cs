using System;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// This interface defines the methods that the classes that implement it or extend it can
    /// subscribe and unsubscribe to notifications contained in the Notification generic class.
    /// </summary>
    interface INotificationSubscription
    {
        /// <summary>
        /// Subscribes to notifications contained in the <see cref="Notification"/> generic class.
        /// </summary>
        /// <param name="subscriber">The subscriber.</param>
        void Subscribe(IDevice device, EventHandler<NotificationRaisedEventArgs> subscriber);

        /// <summary>
        /// Unsubscribe the the notifications contained in the <see cref="Notification"/> generic class.
        /// </summary>
        /// <param name="subscriber">The subscriber.</param>
        void Unsubscribe(EventHandler<NotificationRaisedEventArgs> subscriber);
    }
}

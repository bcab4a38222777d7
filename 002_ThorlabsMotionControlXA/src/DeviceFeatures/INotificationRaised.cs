using System;

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    ///     Indicates a device instance has a NotificationRaised event.
    /// </summary>
    public interface INotificationRaised
    {
        /// <summary>
        /// Raised for each device notification; the event args carry the NotificationId.
        /// </summary>
        event EventHandler<NotificationRaisedEventArgs> NotificationRaised;
    }
}

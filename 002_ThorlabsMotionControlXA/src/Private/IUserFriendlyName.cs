using System;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Supplies a display name for the hardware type. The name can change once the device is
    /// opened.
    /// </summary>
    internal interface IUserFriendlyName
    {
        /// <summary>
        /// Gets a user-friendly string representing the device hardware type (e.g. "K-Cube Solenoid")...
        /// The value of this may change after calling Open.
        /// </summary>
        String UserFriendlyName { get; }
    }
}

using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Native callback receiving a device notification.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate void NotificationHandler(ref Structs.Notification notification, UIntPtr userData);
}

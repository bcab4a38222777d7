using System;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.EventArguments
{
    /// <summary>
    /// Payload of DeviceReadyStatusChangedEvent: the device and whether the device is ready for use.
    /// </summary>
    public class DeviceReadyStatusChangedEventArgs : EventArgs
    {
        public DeviceReadyStatusChangedEventArgs(IDevice device, bool isDeviceReady)
        {
            Device = device;
            IsDeviceReady = isDeviceReady;
        }

        public IDevice Device { get; }

        public bool IsDeviceReady { get; }
    }
}

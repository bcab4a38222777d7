using System;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.EventArguments
{
    /// <summary>
    /// Payload of EnableStatusChangedEvent: the device and whether the device is enabled.
    /// </summary>
    public class EnableStatusChangedEventArgs : EventArgs
    {
        public EnableStatusChangedEventArgs(IDevice device, bool isEnabled)
        {
            Device = device;
            IsEnabled = isEnabled;
        }

        public IDevice Device { get; }

        public bool IsEnabled { get; }
    }
}

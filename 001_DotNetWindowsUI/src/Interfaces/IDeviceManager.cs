using System;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Closes the devices it opened and tells when one has closed.
    /// </summary>
    public interface IDeviceManager
    {
        event EventHandler<IDevice> DeviceClosed;

        void CloseDevice(IDevice device);
    }
}

using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.Interfaces
{
    /// <summary>
    /// Tells whether a handler or provider applies to a device.
    /// </summary>
    public interface IDeviceFilter
    {
        bool IsMatch(IDevice device);
    }
}

namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Creates an IDevice from a native device handle and its DeviceInfo.
    /// </summary>
    internal interface IDeviceFactory
    {
        IDevice Create(uint deviceHandle, DeviceInfo deviceInfo);
    }
}

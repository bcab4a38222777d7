namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the device's hardware information, taking a wait timeout.
    /// </summary>
    public interface IHardwareInfo
    {
        HardwareInfo GetHardwareInfo(System.TimeSpan waitTimeout);
    }
}

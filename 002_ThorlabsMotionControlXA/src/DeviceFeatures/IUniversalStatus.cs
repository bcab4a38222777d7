namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the device's universal status, taking a wait timeout.
    /// </summary>
    public interface IUniversalStatus
    {
        UniversalStatus GetUniversalStatus(System.TimeSpan waitTimeout);
    }
}

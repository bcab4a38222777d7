namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the universal status as a UniversalStatusBits mask, taking a wait timeout.
    /// </summary>
    public interface IUniversalStatusBits
    {
        UniversalStatusBits GetUniversalStatusBits(System.TimeSpan waitTimeout);
    }
}

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Sets how the device reports status, using an OperatingModes value.
    /// </summary>
    public interface IStatusMode
    {
        void SetStatusMode(OperatingModes mode);
    }
}

namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Runs the piezo zeroing operation, taking a wait timeout.
    /// </summary>
    public interface IZero
    {
        void SetZero(System.TimeSpan waitTimeout);
    }
}

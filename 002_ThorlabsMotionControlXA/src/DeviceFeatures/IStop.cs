namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Stops motion, either immediately or profiled, and takes a wait timeout.
    /// </summary>
    public interface IStop
    {
        void Stop(StopMode mode, System.TimeSpan waitTimeout);
    }
}

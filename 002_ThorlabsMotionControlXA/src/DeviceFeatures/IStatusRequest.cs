namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Asks the device for its status, taking a wait timeout.
    /// </summary>
    public interface IStatusRequest
    {
        void RequestStatus(System.TimeSpan waitTimeout);
    }
}

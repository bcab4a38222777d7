namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that disconnects from the device.
    /// </summary>
    public interface IDisconnect
    {
        void Disconnect();
    }
}

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that asks the device to identify itself.
    /// </summary>
    public interface IIdentify
    {
        void Identify();
    }
}

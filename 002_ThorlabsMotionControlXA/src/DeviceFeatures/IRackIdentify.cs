namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Asks one rack channel, given as a byte, to identify itself.
    /// </summary>
    public interface IRackIdentify
    {
        void RackIdentify(byte channel);
    }
}

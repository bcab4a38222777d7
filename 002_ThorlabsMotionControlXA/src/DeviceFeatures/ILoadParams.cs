namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that loads the device's parameters.
    /// </summary>
    public interface ILoadParams
    {
        void LoadParams();
    }
}

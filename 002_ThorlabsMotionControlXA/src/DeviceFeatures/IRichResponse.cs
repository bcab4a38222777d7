namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Returns the device's RichResponse without taking a timeout.
    /// </summary>
    public interface IRichResponse
    {
        RichResponse GetRichResponse();
    }
}

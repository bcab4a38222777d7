namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes the device's ISettings through one read-only property.
    /// </summary>
    public interface ISettingsProvider
    {
        ISettings Settings { get; }
    }
}

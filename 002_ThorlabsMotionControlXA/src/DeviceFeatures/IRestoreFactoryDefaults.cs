namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Exposes a single call that restores the factory default settings.
    /// </summary>
    public interface IRestoreFactoryDefaults
    {
        void RestoreFactoryDefaults();
    }
}

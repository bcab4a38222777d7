namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Starts a homing move and takes a wait timeout for it.
    /// </summary>
    public interface IHome
    {
        void Home(System.TimeSpan waitTimeout);
    }
}

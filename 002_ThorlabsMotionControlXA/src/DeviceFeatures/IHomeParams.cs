namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the homing parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IHomeParams
    {
        HomeParams GetHomeParams(System.TimeSpan waitTimeout);

        void SetHomeParams(HomeParams parameters);
    }
}

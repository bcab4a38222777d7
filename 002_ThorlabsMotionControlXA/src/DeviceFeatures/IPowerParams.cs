namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the power parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface IPowerParams
    {
        PowerParams GetPowerParams(System.TimeSpan waitTimeout);

        void SetPowerParams(PowerParams parameters);
    }
}

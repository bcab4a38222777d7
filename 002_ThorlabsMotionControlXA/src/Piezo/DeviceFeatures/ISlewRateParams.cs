namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the slew rate parameters with a wait timeout and writes new ones.
    /// </summary>
    public interface ISlewRateParams
    {
        SlewRateParams GetSlewRateParams(System.TimeSpan waitTimeout);

        void SetSlewRateParams(SlewRateParams parameters);
    }
}

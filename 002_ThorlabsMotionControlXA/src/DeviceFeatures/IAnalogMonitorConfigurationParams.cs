namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes the configuration of one analog monitor, selected by AnalogMonitorNumber;
    /// only the getter takes a wait timeout.
    /// </summary>
    public interface IAnalogMonitorConfigurationParams
    {
        AnalogMonitorConfigurationParams GetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber,
            System.TimeSpan waitTimeout);

        void SetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber,
            AnalogMonitorConfigurationParams parameters);
    }
}

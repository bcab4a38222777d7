namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads and writes the configuration of each I/O port, selected by IoPortNumber, and reports
    /// how many ports are supported.
    /// </summary>
    public interface IIoConfigurationParams
    {
        IoConfigurationParams GetIoConfigurationParams(IoPortNumber portNumber, System.TimeSpan waitTimeout);

        void SetIoConfigurationParams(IoPortNumber portNumber, IoConfigurationParams parameters);

        short GetIoConfigurationNumberOfPortsSupported();
    }
}

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Gets and sets the mode of each auxiliary I/O port by port number, and reads or writes the
    /// software states as one int.
    /// </summary>
    public interface IAuxIoConfigurationParams
    {
        AuxIoPortMode GetAuxIoPortMode(AuxIoPortNumber portNumber, System.TimeSpan waitTimeout);

        void SetAuxIoPortMode(AuxIoPortNumber portNumber, AuxIoPortMode portMode);

        int GetAuxIoSoftwareStates(System.TimeSpan waitTimeout);

        void SetAuxIoSoftwareStates(int softwareStates);
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>Holds firmware version information for the specified axis.</summary>
    public class FirmwareVersionInfo
    {
        /// <summary>
        /// Both versions are stored as given and may be null, since no check is made here.
        /// </summary>
        internal FirmwareVersionInfo(FirmwareVersion deviceVersion, FirmwareVersion mimimumRequiredVersion)
        {
            DeviceVersion = deviceVersion;
            RequiredVersion = mimimumRequiredVersion;
        }

        /// <summary>Gets the firmware version loaded onto the device.</summary>
        public FirmwareVersion DeviceVersion { get; private set; }

        /// <summary>Gets the minimum required firmware version for this device.</summary>
        public FirmwareVersion RequiredVersion { get; private set; }
    }
}

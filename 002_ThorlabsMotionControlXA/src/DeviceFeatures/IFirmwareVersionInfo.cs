namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    ///     The firmware (controller main) version info.
    /// </summary>
    public interface IFirmwareVersionInfo
    {
        /// <summary>
        /// Takes no timeout, unlike GetHardwareInfo.
        /// </summary>
        FirmwareVersionInfo GetFirmwareVersionInfo();
    }
}

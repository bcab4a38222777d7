/*
 * Fetches the application and non-volatile firmware versions in one native call that fills two
 * native structs. Each struct is then copied into a managed FirmwareVersion, and the pair is
 * bundled into a FirmwareVersionInfo. Unlike the other getters here, it takes no timeout.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class FirmwareVersionInfoFeature : DeviceFeature, IFirmwareVersionInfo
    {
        internal FirmwareVersionInfoFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            Structs.FirmwareVersion appFirmwareVersionStruct = new Structs.FirmwareVersion();
            Structs.FirmwareVersion nonVolatileFirmwareVersionStruct = new Structs.FirmwareVersion();

            // Both structs go by ref so the native side writes into them: the first receives the
            // application version and the second the non-volatile one.
            ResultCode resultCode = _nativeFunctions.TLMC_GetFirmwareVersionInfo(_deviceHandle, ref appFirmwareVersionStruct, ref nonVolatileFirmwareVersionStruct);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetFirmwareVersionInfo", "Unable to get firmware version information.");
            }

            // The copy still runs after a failure code if error processing returns, and the
            // structs then hold whatever the native call left in them.
            FirmwareVersion appFirmwareVersion = new FirmwareVersion();
            FirmwareVersion nonVolatileFirmwareVersion = new FirmwareVersion();
            appFirmwareVersion.PopulateFromStruct(appFirmwareVersionStruct);
            nonVolatileFirmwareVersion.PopulateFromStruct(nonVolatileFirmwareVersionStruct);

            return new FirmwareVersionInfo(appFirmwareVersion, nonVolatileFirmwareVersion);
        }
        #endregion
    }
}

/*
 * Sends the chosen operating mode to the device as its status mode through one native call on the
 * base class's device handle. A non-success result code is reported to the error utilities with
 * the function name.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class StatusModeFeature : DeviceFeature, IStatusMode
    {
        public StatusModeFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void SetStatusMode(OperatingModes statusMode)
        {
            ResultCode resultCode = _nativeFunctions.TLMC_SetStatusMode(_deviceHandle, statusMode);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SetStatusMode", "Unable to set status mode.");
            }
        }
    }
}

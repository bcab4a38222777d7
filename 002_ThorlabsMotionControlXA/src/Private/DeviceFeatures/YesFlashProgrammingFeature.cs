/*
 * Sends the YesFlashProgramming command to the device through one native call that takes only the
 * handle. A non-success result code is reported to the error utilities with the function name and
 * a message.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class YesFlashProgrammingFeature : DeviceFeature, IYesFlashProgramming
    {
        internal YesFlashProgrammingFeature(INativeFunctions nativeFunctions, uint deviceHandle,
            IDeviceErrorUtilities errorUtilities) : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void SendYesFlashProgramming()
        {
            ResultCode resultCode = _nativeFunctions.TLMC_SendYesFlashProgramming(_deviceHandle);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_SendYesFlashProgramming", "Unable to send YesFlashProgramming.");
            }
        }
    }
}

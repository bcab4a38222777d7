/*
 * Sends the no-flash-programming message to the device in one native call with no timeout. Any
 * failure code is passed to the error utilities.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class NoFlashProgrammingFeature : DeviceFeature, INoFlashProgramming
    {
        /// <summary>
        /// The arguments are reordered for DeviceFeature's constructor, which takes the device
        /// handle first.
        /// </summary>
        internal NoFlashProgrammingFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void SendNoFlashProgramming()
        {
            ResultCode resultCode = _nativeFunctions.TLMC_SendNoFlashProgramming(_deviceHandle);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SendNoFlashProgramming", "Unable to send NoFlashProgramming.");
            }
        }
        #endregion
    }
}

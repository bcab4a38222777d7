/*
 * Sends a new end-of-move message mode to the device in one native call, with no timeout. Any
 * failure code is passed on to the error utilities.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class EndOfMoveMessagesModeFeature : DeviceFeature, IEndOfMoveMessagesMode
    {
        public EndOfMoveMessagesModeFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode)
        {
            // The enum is narrowed to a byte for the native signature, so only modes whose values
            // fit in 0–255 reach the device unchanged.
            ResultCode resultCode = _nativeFunctions.TLMC_SetEndOfMoveMessagesMode(_deviceHandle, (byte)mode);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetEndOfMoveMessagesMode", "Unable to set end of move messages mode.");
            }
        }
        #endregion
    }
}

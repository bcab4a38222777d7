/*
 * Asks the device to identify itself, either as a whole or for one rack channel, each through its
 * own native call with no timeout. One class serves both IIdentify and IRackIdentify.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class IdentifyFeature : DeviceFeature, IIdentify, IRackIdentify
    {
        /// <summary>
        /// DeviceFeature's constructor takes the handle first, so the arguments are reordered when
        /// passed to the base.
        /// </summary>
        internal IdentifyFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void Identify()
        {
            ResultCode resultCode = _nativeFunctions.TLMC_Identify(_deviceHandle);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_Identify", "Unable to Identify.");
            }
        }

        public void RackIdentify(byte channel)
        {
            // The channel byte is passed straight to the native call, with no range check in this
            // method.
            ResultCode resultCode = _nativeFunctions.TLMC_RackIdentify(_deviceHandle, channel);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_Identify", "Unable to Identify.");
            }
        }
        #endregion
    }
}

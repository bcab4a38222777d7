/*
 * Sends one native request to load parameters on the device, with only the handle and no timeout.
 * A non-success code is passed to the error utilities.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class LoadParamsFeature : DeviceFeature, ILoadParams
    {
        /// <summary>
        /// The base constructor takes the handle first, so the arguments are reordered here.
        /// </summary>
        internal LoadParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void LoadParams()
        {
            ResultCode resultCode = _nativeFunctions.TLMC_LoadParams(_deviceHandle);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_LoadParams", "Unable to load parameters.");
            }
        }
        #endregion
    }
}

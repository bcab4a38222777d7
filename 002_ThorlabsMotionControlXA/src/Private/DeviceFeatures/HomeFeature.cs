/*
 * Starts homing on the device through one native call that takes a wait timeout in milliseconds.
 * Any non-success code is reported through the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class HomeFeature : DeviceFeature, IHome
    {
        internal HomeFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void Home(TimeSpan waitTimeout)
        {
            // A negative TimeSpan converts to a negative millisecond count and is passed on as is.
            ResultCode resultCode = _nativeFunctions.TLMC_Home(_deviceHandle, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_Home", "Failed to Home.");
            }
        }
        #endregion
    }
}

/*
 * Asks the device for a status update through one native call and reports a non-success result
 * code to the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class StatusRequestFeature : DeviceFeature, IStatusRequest
    {
        internal StatusRequestFeature(INativeFunctions nativeFunctions, uint deviceHandle,
            IDeviceErrorUtilities errorUtilities) : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void RequestStatus(TimeSpan waitTimeout)
        {
            // Convert.ToInt64 rounds fractional milliseconds to the nearest whole number, with
            // ties going to even, so 1.5 ms becomes 2.
            var resultCode= _nativeFunctions.TLMC_RequestStatus(_deviceHandle, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_RequestStatus", "Failed to Request Status.");
            }
        }
    }
}

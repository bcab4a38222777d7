/*
 * Reads the device's universal status word within a wait timeout and returns it as
 * UniversalStatusBits flags. A non-success result code is reported to the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class UniversalStatusBitsFeature : DeviceFeature, IUniversalStatusBits
    {
        public UniversalStatusBitsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            uint statusBits = 0;
            ResultCode resultCode = _nativeFunctions.TLMC_GetUniversalStatusBits(_deviceHandle, ref statusBits, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetUniversalStatusBits", "Unable to get universal status bits.");
            }

            // The cast keeps every bit of the uint, including bits the enum does not name. An
            // equality test against a single named flag therefore fails when other bits are also
            // set.
            return (UniversalStatusBits)statusBits;
        }
    }
}

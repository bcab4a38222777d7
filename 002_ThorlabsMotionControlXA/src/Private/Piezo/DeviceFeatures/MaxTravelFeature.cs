/*
 * Reads and sets a device's maximum travel through direct native calls on the stored handle. A
 * non-success result code goes to the error utilities with the function name and a message.
 */
using System;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class MaxTravelFeature : DeviceFeature, IMaxTravel
    {
        internal MaxTravelFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public int GetMaxTravel(System.TimeSpan waitTimeout)
        {
            UInt16 maxTravel = 0;
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_GetMaxTravel(_deviceHandle, ref maxTravel, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_GetMaxTravel", "Unable to get maximum travel.");
            }

            // Any UInt16 value, 0 to 65535, fits in an int, so this widening cannot fail.
            return Convert.ToInt32(maxTravel);
        }

        public void SetMaxTravel(int maxTravel)
        {
            // Values outside 0 to 65535, such as -5, raise OverflowException in Convert.ToUInt16
            // before anything reaches the device.
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_SetMaxTravel(_deviceHandle, Convert.ToUInt16(maxTravel));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_SetMaxTravel", "Unable to set maximum travel.");
            }
        }
    }
}

/*
 * Sends the piezo zero command, passing the given timeout to the native call as whole
 * milliseconds. Any non-success result code is handed to the error utilities with the native
 * function name and a message.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class ZeroFeature : DeviceFeature, IZero
    {
        internal ZeroFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public void SetZero(TimeSpan waitTimeout)
        {
            var result = _nativeFunctions.TLMC_PZ_SetZero(_deviceHandle, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_SetZero", "Unable to set zero.");
            }
        }
    }
}

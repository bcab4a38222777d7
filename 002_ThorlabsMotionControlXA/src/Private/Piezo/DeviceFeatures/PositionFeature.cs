/*
 * Reads and writes the piezo position as a raw signed 16-bit value, with no scaling or unit
 * conversion in this class. Reads pass a timeout to the native call; writes are sent without one.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class PositionFeature : DeviceFeature, IPosition
    {
        internal PositionFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public short GetPosition(TimeSpan waitTimeout)
        {
            short position = 0;
            var result = _nativeFunctions.TLMC_PZ_GetPosition(_deviceHandle, ref position, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_GetPosition", "Unable to get output voltage.");
            }

            return position;
        }

        /// <summary>
        /// The short goes straight to the native call, so only the type limits the value to -32768
        /// through 32767. No further range check happens here.
        /// </summary>
        public void SetPosition(short position)
        {
            var result = _nativeFunctions.TLMC_PZ_SetPosition(_deviceHandle, position);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_SetPosition", "Unable to set output voltage.");
            }
        }
    }
}

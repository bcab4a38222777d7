/*
 * Reads the piezo status word from the device as one unsigned 32-bit value and returns it cast to
 * PiezoStatusBits. Any non-success result code is reported through the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class PiezoStatusBitsFeature : DeviceFeature, IPiezoStatusBits
    {
        public PiezoStatusBitsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public PiezoStatusBits GetPiezoStatusBits(TimeSpan waitTimeout)
        {
            uint state = 0;
            // The wait timeout is sent as whole milliseconds. Convert.ToInt64 rounds to the
            // nearest even value, so 1.5 ms becomes 2 and 2.5 ms also becomes 2.
            var result = _nativeFunctions.TLMC_PZ_GetStatusBits(_deviceHandle, ref state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_GetStatusBits", "Unable to get Piezo status bits.");
            }

            return (PiezoStatusBits)state;
        }
    }
}

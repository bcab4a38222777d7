/*
 * Fetches the full piezo status from the device into a native struct and converts it into a
 * managed PiezoStatus object for the caller.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class PiezoStatusFeature : DeviceFeature, IPiezoStatus
    {
        public PiezoStatusFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public PiezoStatus GetPiezoStatus(TimeSpan waitTimeout)
        {
            var nativeParams = new Structs.PiezoStatus();
            var result = _nativeFunctions.TLMC_PZ_GetStatus(_deviceHandle, ref nativeParams, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_GetStatus", "Unable to get piezo status.");
            }

            // The managed object is built from the struct even after a failed call, as long as the
            // error utilities return. In that case it reflects whatever the struct holds:
            // zero-initialised, unless the native call wrote into it.
            var piezoStatus = new PiezoStatus();
            piezoStatus.PopulateFromStruct(ref nativeParams);
            return piezoStatus;
        }
    }
}

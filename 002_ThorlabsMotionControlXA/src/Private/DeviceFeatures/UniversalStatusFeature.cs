/*
 * Reads universal status from the device. A native call fills a Structs.UniversalStatus within the
 * wait timeout, given in whole milliseconds, and a non-success result code is reported to the
 * error utilities. PopulateFromStruct then copies the struct into a new UniversalStatus.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class UniversalStatusFeature : DeviceFeature, IUniversalStatus
    {
        public UniversalStatusFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public UniversalStatus GetUniversalStatus(TimeSpan waitTimeout)
        {
            var nativeStructure = new Structs.UniversalStatus();
            ResultCode resultCode = _nativeFunctions.TLMC_GetUniversalStatus(_deviceHandle, ref nativeStructure, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetUniversalStatus", "Unable to get universal status.");
            }

            var universalStatus = new UniversalStatus();
            // Passing the struct by ref hands over a reference rather than a copy of the native
            // struct.
            universalStatus.PopulateFromStruct(ref nativeStructure);
            return universalStatus;
        }
    }
}

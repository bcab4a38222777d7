/*
 * Reads the device's hardware information into a native struct, waiting up to the given timeout.
 * It then copies the struct into a new managed HardwareInfo and returns it.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class HardwareInfoFeature : DeviceFeature, IHardwareInfo
    {
        internal HardwareInfoFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            Structs.HardwareInfo hardwareInfoStruct = new Structs.HardwareInfo();
            // A 250 ms timeout is sent as 250; fractional milliseconds are rounded by
            // Convert.ToInt64.
            ResultCode resultCode = _nativeFunctions.TLMC_GetHardwareInfo(_deviceHandle, ref hardwareInfoStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetHardwareInfo", "Unable to get hardware information.");
            }

            HardwareInfo hardwareInfo = new HardwareInfo();
            // The struct is passed by ref to the copy routine. The copy happens even after a
            // failure code if error processing returns.
            hardwareInfo.PopulateFromStruct(ref hardwareInfoStruct);

            return hardwareInfo;
        }
        #endregion
    }
}

/*
 * Reads the maximum output voltage parameters from a device and sets its maximum output voltage,
 * each through a direct native call on the stored handle. A non-success result code is passed to
 * the error utilities with the native function name and a message. The getter returns a whole
 * parameter object, while the setter takes only the voltage as an int.
 */
using System;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class MaxOutputVoltageParamsFeature : DeviceFeature, IMaxOutputVoltageParams
    {
        internal MaxOutputVoltageParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public XA.Piezo.MaxOutputVoltageParams GetMaxOutputVoltageParams(System.TimeSpan waitTimeout)
        {
            MaxOutputVoltageParams maxOutputVoltageParamsStruct = new MaxOutputVoltageParams();

            // The timeout becomes whole milliseconds, and Convert.ToInt64 rounds to nearest with
            // ties to even, so 2.5 ms becomes 2 and 2 s becomes 2000.
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_GetMaxOutputVoltageParams(_deviceHandle, ref maxOutputVoltageParamsStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_GetMaxOutputVoltageParams", "Unable to get maximum output voltage parameters.");
            }

            XA.Piezo.MaxOutputVoltageParams maxOutputVoltageParams = new XA.Piezo.MaxOutputVoltageParams();
            ((ITransferNative<MaxOutputVoltageParams>)maxOutputVoltageParams).PopulateFromStruct(ref maxOutputVoltageParamsStruct);

            return maxOutputVoltageParams;
        }

        public void SetMaxOutputVoltage(int maxOutputVoltage)
        {
            // Convert.ToUInt16 accepts only 0 to 65535, so -1 or 70000 raise OverflowException
            // before the native call runs.
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_SetMaxOutputVoltage(_deviceHandle, Convert.ToUInt16(maxOutputVoltage));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_SetMaxOutputVoltage", "Unable to set maximum output voltage.");
            }
        }
    }
}

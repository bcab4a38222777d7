/*
 * Reads and sets a device's output voltage as a signed 16-bit value through direct native calls on
 * the stored handle. Nothing is converted or range-checked here: the short passes straight to the
 * device, and the Int16 it returns comes back as is. A non-success result code goes to the error
 * utilities.
 */
using System;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class OutputVoltageFeature : DeviceFeature, IOutputVoltage
    {
        internal OutputVoltageFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public short GetOutputVoltage(System.TimeSpan waitTimeout)
        {
            Int16 outputVoltage = 0;
            // Convert.ToInt64 rounds the timeout to whole milliseconds, so 250.6 ms becomes 251.
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_GetOutputVoltage(_deviceHandle, ref outputVoltage, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_GetOutputVoltage", "Unable to get output voltage.");
            }

            return outputVoltage;
        }

        public void SetOutputVoltage(short outputVoltage)
        {
            ResultCode errorCode = _nativeFunctions.TLMC_PZ_SetOutputVoltage(_deviceHandle, outputVoltage);
            if (errorCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(errorCode, "TLMC_PZ_SetOutputVoltage", "Unable to set output voltage.");
            }
        }
    }
}

/*
 * Reads stepper status from the device. A native call fills a Structs.StepperStatus within the
 * given wait timeout, and a non-success result code goes to the error utilities. The struct is
 * then copied into a new StepperStatus through PopulateFromStruct.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class StepperStatusFeature : DeviceFeature, IStepperStatus
    {
        public StepperStatusFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            var nativeStructure = new Structs.StepperStatus();
            // The timeout is passed in milliseconds, so TimeSpan.FromSeconds(2) is sent as 2000.
            ResultCode resultCode = _nativeFunctions.TLMC_GetStepperStatus(_deviceHandle, ref nativeStructure,
                Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, "TLMC_GetStepperStatus", "Unable to get stepper status.");
            }

            var stepperStatus = new StepperStatus();
            stepperStatus.PopulateFromStruct(ref nativeStructure);
            return stepperStatus;
        }
    }
}

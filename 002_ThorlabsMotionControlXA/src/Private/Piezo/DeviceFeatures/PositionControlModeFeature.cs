/*
 * Gets and sets the piezo position control mode. The PositionControlMode enum is passed straight
 * to and from the native functions with no numeric conversion. Both directions take a timeout, and
 * non-success results go to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class PositionControlModeFeature : DeviceFeature, IPositionControlMode
    {
        public PositionControlModeFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        public PositionControlMode GetPositionControlMode(TimeSpan waitTimeout)
        {
            // Starts at the enum's zero value and is filled by the native call through ref. After
            // a failed call that the error utilities let pass, it may still be zero.
            var mode = (PositionControlMode)0;
            var result = _nativeFunctions.TLMC_PZ_GetPositionControlMode(_deviceHandle, ref mode, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_GetPositionControlMode", "Unable to get position control mode.");
            }

            return mode;
        }

        public void SetPositionControlMode(PositionControlMode state, TimeSpan verificationWaitTimeout)
        {
            // Unlike most setters here, this one sends a timeout, named for verification, to the
            // native call, rounded to whole milliseconds.
            var result = _nativeFunctions.TLMC_PZ_SetPositionControlMode(_deviceHandle, state, Convert.ToInt64(verificationWaitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PZ_SetPositionControlMode", "Unable to set position control mode.");
            }
        }
    }
}

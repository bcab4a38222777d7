/*
 * Reads and writes the enable state of the I/O position trigger, and both directions take a wait
 * timeout. The enum is passed directly to and from the native functions without conversion. Any
 * non-success code goes to the error utilities with the native function name.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class IoPositionTriggerEnableStateFeature : DeviceFeature, IIoPositionTriggerEnableState
    {
        public IoPositionTriggerEnableStateFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public IoPositionTriggerEnableState GetIoPositionTriggerEnableState(TimeSpan waitTimeout)
        {
            // The getter returns this starting value if the native call leaves the variable
            // untouched and error processing returns normally.
            IoPositionTriggerEnableState ioPositionTriggerEnableState = IoPositionTriggerEnableState.TriggerArmed;
            ResultCode resultCode = _nativeFunctions.TLMC_GetIoPositionTriggerEnableState(_deviceHandle, ref ioPositionTriggerEnableState, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetIoPositionTriggerEnableState", "Unable to get position trigger enable state.");
            }
            return ioPositionTriggerEnableState;
        }

        public void SetIoPositionTriggerEnableState(IoPositionTriggerEnableState state, TimeSpan waitTimeout)
        {
            // Unlike the other setters here, this one also passes a timeout, converted to whole
            // milliseconds by Convert.ToInt64 with the same rounding as the getter.
            ResultCode resultCode = _nativeFunctions.TLMC_SetIoPositionTriggerEnableState(_deviceHandle, state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetIoPositionTriggerEnableState", "Unable to set position trigger enable state.");
            }
        }
		#endregion
	}
}

/*
 * Reads and sets the lock state of the device's MMI, passing the enum straight through to the
 * native functions. The read waits up to the given timeout, but the write does not. Each
 * non-success code goes to the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class KcubeMmiLockFeature : DeviceFeature, IKcubeMmiLock
    {
        public KcubeMmiLockFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public KcubeMmiLockState GetKcubeMmiLockState(TimeSpan waitTimeout)
        {
            // If the native call does not write the state and error processing returns, the getter
            // reports KcubeMmiLocked, the value set here.
            KcubeMmiLockState state = KcubeMmiLockState.KcubeMmiLocked;
            ResultCode resultCode = _nativeFunctions.TLMC_GetKcubeMmiLockState(_deviceHandle, ref state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_GetKcubeMmiLockState", "Unable to get mmi lock state.");
            }
            return state;
        }

        public void SetKcubeMmiLockState(KcubeMmiLockState mmiLockState)
        {
            // The setter sends the requested state in one call, with no timeout and no read-back.
            ResultCode resultCode = _nativeFunctions.TLMC_SetKcubeMmiLockState(_deviceHandle, mmiLockState);
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_SetKcubeMmiLockState", "Unable to set  mmi lock state.");
            }
        }
        #endregion
    }
}

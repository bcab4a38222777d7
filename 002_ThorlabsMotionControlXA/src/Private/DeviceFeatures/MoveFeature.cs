/*
 * Starts a move of the given mode with one integer parameter, waiting up to the timeout, in a
 * single native call. A failure code goes to the error utilities.
 */
using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    internal class MoveFeature : DeviceFeature, IMove
    {
        internal MoveFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #region Methods

        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            // The mode enum and the integer are passed through unchanged, with no range check in
            // this method; the timeout is rounded to whole milliseconds.
            ResultCode resultCode = _nativeFunctions.TLMC_Move(_deviceHandle, moveType, parameter, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (resultCode != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(resultCode, @"TLMC_Move", "Unable to move.");
            }
        }
        #endregion
    }
}

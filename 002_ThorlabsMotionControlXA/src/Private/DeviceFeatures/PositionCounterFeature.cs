/*
 * Reads and writes the device's position counter through native calls. Reads wait up to a timeout
 * supplied by the caller, and failing result codes go to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class PositionCounterFeature : DeviceFeature, IPositionCounter
    {
        #region Constructors

        internal PositionCounterFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            int positionCounter = 0;
            // Convert.ToInt64 rounds TotalMilliseconds to the nearest whole number, with ties
            // going to even: 2.5 ms becomes 2 and 3.5 ms becomes 4.
            ResultCode result = _nativeFunctions.TLMC_GetPositionCounter(_deviceHandle, ref positionCounter, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetPositionCounter", "Unable to get position counter.");
            }
            // If ProcessDeviceErrors returns after a failure, the returned value is the initial 0.
            return positionCounter;
        }
        public void SetPositionCounter(int positionCounter)
        {
            ResultCode result = _nativeFunctions.TLMC_SetPositionCounter(_deviceHandle, positionCounter);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetPositionCounter", "Unable to set position counter.");
            }
        }
        #endregion Methods
    }
}

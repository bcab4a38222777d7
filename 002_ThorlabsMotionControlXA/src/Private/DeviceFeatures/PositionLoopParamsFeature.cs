/*
 * Gets and sets position-loop parameters for one scenario. Values are converted between the public
 * PositionLoopParams wrapper and the native Structs.PositionLoopParams through ITransferNative.
 * The scenario is sent to the native side as its 16-bit numeric value.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using XA;
    using XA.DeviceFeatures;

    internal class PositionLoopParamsFeature : DeviceFeature, IPositionLoopParams
    {
        #region Constructors

        internal PositionLoopParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public PositionLoopParams GetPositionLoopParams(PositionLoopScenario scenario, TimeSpan waitTimeout)
        {
            PositionLoopParams positionLoopParams = new PositionLoopParams();
            Structs.PositionLoopParams nativeParams = new Structs.PositionLoopParams();
            // Convert.ToUInt16 throws OverflowException for a scenario outside 0 to 65535. The
            // timeout is rounded to whole milliseconds, with ties to even.
            ResultCode result = _nativeFunctions.TLMC_GetPositionLoopParams(_deviceHandle, Convert.ToUInt16(scenario), ref nativeParams, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetPositionLoopParams", "Unable to get position loop parameters.");
            }
            ((ITransferNative<Structs.PositionLoopParams>)positionLoopParams).PopulateFromStruct(ref nativeParams);
            // If ProcessDeviceErrors returns after a failure, the wrapper has been filled from the
            // default-initialised struct.
            return positionLoopParams;
        }
        public void SetPositionLoopParams(PositionLoopScenario scenario, PositionLoopParams parameters)
        {
            // A fresh struct is filled from the caller's wrapper and then passed by reference to
            // the native setter.
            Structs.PositionLoopParams nativeParams = new Structs.PositionLoopParams();
            ((ITransferNative<Structs.PositionLoopParams>)parameters).PopulateStruct(ref nativeParams);
            ResultCode result = _nativeFunctions.TLMC_SetPositionLoopParams(_deviceHandle, Convert.ToUInt16(scenario), ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetPositionLoopParams", "Unable to set position loop parameters.");
            }
        }
        #endregion Methods
    }
}

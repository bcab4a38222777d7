namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The current loop params feature.
    /// </summary>
    internal class CurrentLoopParamsFeature : DeviceFeature, ICurrentLoopParams
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentLoopParamsFeature"/> class.
        /// </summary>
        /// <param name="nativeFunctions">
        /// The native functions.
        /// </param>
        /// <param name="deviceHandle">
        /// The device handle.
        /// </param>
        /// <param name="errorUtilities">
        /// The error utilities.
        /// </param>
        internal CurrentLoopParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get current loop params.
        /// </summary>
        /// <param name="scenario">
        /// The scenario.
        /// </param>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public CurrentLoopParams GetCurrentLoopParams(CurrentLoopScenario scenario, TimeSpan waitTimeout)
        {
            // Parameters are kept separately for each scenario, which is sent as an unsigned
            // 16-bit value. Convert throws OverflowException for an out-of-range scenario.
            var nativeParams = new Structs.CurrentLoopParams();
            var result = _nativeFunctions.TLMC_GetCurrentLoopParams(_deviceHandle, Convert.ToUInt16(scenario), ref nativeParams, Convert.ToInt64(waitTimeout.TotalMilliseconds));

            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetCurrentLoopParams", "Unable to get current loop parameters.");
            }

            // The explicit interface cast is required to call PopulateFromStruct.
            var managedOutput = new CurrentLoopParams();
            (managedOutput as ITransferNative<Structs.CurrentLoopParams>).PopulateFromStruct(ref nativeParams);
            return managedOutput;
        }

        /// <summary>
        /// The set current loop params.
        /// </summary>
        /// <param name="scenario">
        /// The scenario.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetCurrentLoopParams(CurrentLoopScenario scenario, CurrentLoopParams parameters)
        {
            // Writes apply only to the given scenario. Other scenarios are untouched by this call.
            var nativeParams = new Structs.CurrentLoopParams();
            (parameters as ITransferNative<Structs.CurrentLoopParams>).PopulateStruct(ref nativeParams);
            var result = _nativeFunctions.TLMC_SetCurrentLoopParams(_deviceHandle, Convert.ToUInt16(scenario), ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetCurrentLoopParams", "Unable to set current loop parameters.");
            }
        }

        #endregion
    }
}

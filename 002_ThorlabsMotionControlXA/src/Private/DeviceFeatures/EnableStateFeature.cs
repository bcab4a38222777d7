namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The enable state feature.
    /// </summary>
    internal class EnableStateFeature : DeviceFeature, IEnableState
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableStateFeature"/> class.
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
        public EnableStateFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get enable state.
        /// </summary>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            // Starts at enum value 0, which is what is returned if the driver does not write the
            // state.
            var state = (EnableState)0;
            // The timeout is rounded to the nearest millisecond, with ties going to the even
            // value.
            var result = _nativeFunctions.TLMC_GetEnableState(_deviceHandle, ref state, Convert.ToInt64(waitTimeout.TotalMilliseconds));

            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetEnableState", "Unable to get enable state.");
            }

            return state;
        }

        /// <summary>
        /// The set enable state.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public void SetEnableState(EnableState state, TimeSpan waitTimeout)
        {
            // The timeout lets the driver wait for the device to reach the requested state before
            // it returns a result.
            var result = _nativeFunctions.TLMC_SetEnableState(_deviceHandle, state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetEnableState", "Unable to set enable state.");
            }
        }

        #endregion
    }
}

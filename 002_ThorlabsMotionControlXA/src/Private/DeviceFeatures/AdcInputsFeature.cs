namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The Analog inputs feature.
    /// </summary>
    internal class AdcInputsFeature : DeviceFeature, IAdcInputs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AdcInputsFeature"/> class.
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
        public AdcInputsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get ADC inputs.
        /// </summary>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public AdcInputs GetAdcInputs(TimeSpan waitTimeout)
        {
            // A default struct is used, so if the call fails without throwing the returned
            // readings are the struct defaults.
            var nativeParams = new Structs.AdcInputs();
            // The timeout is rounded to the nearest millisecond, with ties going to the even
            // value, before it reaches the driver.
            var result = _nativeFunctions.TLMC_GetAdcInputs(_deviceHandle, ref nativeParams, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetAdcInputs", "Unable to get adc inputs.");
            }

            // Every call returns a new managed object, so callers never share a reading.
            var managedOutput = new AdcInputs();
            managedOutput.PopulateFromStruct(ref nativeParams);
            return managedOutput;
        }

        #endregion
    }
}

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The digital input states feature.
    /// </summary>
    internal class DigitalInputStatesFeature : DeviceFeature, IDigitalInputStates
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalInputStatesFeature"/> class.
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
        internal DigitalInputStatesFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get digital input states.
        /// </summary>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public DigitalInputStates GetDigitalInputStates(TimeSpan waitTimeout)
        {
            // The native state is a 32-bit unsigned value and stays 0 if the driver does not write
            // it.
            uint state = 0;
            var result = _nativeFunctions.TLMC_GetDigitalInputStates(_deviceHandle, ref state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetDigitalInputStates", "Unable to get digital inputs state.");
            }

            // Widens to long before the enum cast so that values above int.MaxValue keep every
            // bit.
            return (DigitalInputStates)Convert.ToInt64(state);
        }

        #endregion
    }
}

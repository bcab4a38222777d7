namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The digital output states feature.
    /// </summary>
    internal class DigitalOutputStatesFeature : DeviceFeature, IDigitalOutputStates
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalOutputStatesFeature"/> class.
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
        internal DigitalOutputStatesFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get digital output states.
        /// </summary>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            // Output states fit in one byte. Unwritten after a failure, they stay 0.
            byte state = 0;
            var result = _nativeFunctions.TLMC_GetDigitalOutputStates(_deviceHandle, ref state, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetDigitalOutputStates", "Unable to get digital outputs state.");
            }

            return (DigitalOutputStates)state;
        }

        /// <summary>
        /// The set digital output states.
        /// </summary>
        /// <param name="digitalOutputStates">
        /// The digital Output States.
        /// </param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            // The cast keeps only the low 8 bits. Any flag above bit 7 is silently dropped, so
            // 0x1FF is sent as 0xFF.
            var state = (byte)digitalOutputStates;
            var result = _nativeFunctions.TLMC_SetDigitalOutputStates(_deviceHandle, state);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetDigitalOutputStates", "Unable to set digital outputs state.");
            }
        }

        #endregion
    }
}

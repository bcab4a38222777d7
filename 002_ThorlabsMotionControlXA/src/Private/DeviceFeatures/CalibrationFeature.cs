namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The calibration feature.
    /// </summary>
    internal class CalibrationFeature : DeviceFeature, ICalibration
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationFeature"/> class.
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
        internal CalibrationFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The activates the calibration.
        /// </summary>
        public void Activate()
        {
            // Activate and deactivate take no timeout, so the result reflects only whether the
            // driver accepted the request.
            var result = _nativeFunctions.TLMC_ActivateCalibration(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_ActivateCalibration", "Unable to Activate calibration.");
            }
        }

        /// <summary>
        /// The deactivate calibration.
        /// </summary>
        public void Deactivate()
        {
            var result = _nativeFunctions.TLMC_DeactivateCalibration(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_DeactivateCalibration", "Unable to Deactivate calibration.");
            }
        }

        /// <summary>
        /// The get calibration state.
        /// </summary>
        public CalibrationState GetCalibrationState()
        {
            // The state stays 0 unless the driver writes it, so the enum member for 0 comes back
            // when a failure does not throw.
            byte state = 0;
            var result = _nativeFunctions.TLMC_GetCalibrationState(_deviceHandle, ref state);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetCalibrationState", "Unable to get calibration state.");
            }

            // A direct byte-to-enum cast, so any byte value passes through, named or not.
            return (CalibrationState)state;
        }

        #endregion
    }
}

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The auxillary I/O configuration parameters feature.
    /// </summary>
    internal class AuxIoConfigurationParamsFeature : DeviceFeature, IAuxIoConfigurationParams
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AuxIoConfigurationParamsFeature"/> class.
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
        internal AuxIoConfigurationParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the auxillary I/O port mode.
        /// </summary>
        /// <param name="portNumber">Port number</param>
        /// <param name="waitTimeout">Wait timeout</param>
        /// <returns>Auxillary I/O port mode</returns>
        public AuxIoPortMode GetAuxIoPortMode(AuxIoPortNumber portNumber, TimeSpan waitTimeout)
        {
            // The native mode is unsigned 16-bit and stays 0 if the driver does not write it.
            ushort portMode = 0;
            var result = _nativeFunctions.TLMC_GetAuxIoPortMode(_deviceHandle, Convert.ToUInt16(portNumber), ref portMode, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetAuxIoPortMode", "Unable to get auxillary I/O port mode.");
            }

            // Widens to int before the enum cast. A mode value with no enum member still comes
            // through as a number.
            return (AuxIoPortMode)Convert.ToInt32(portMode);
        }

        /// <summary>
        /// Sets the auxillary I/O port mode.
        /// </summary>
        /// <param name="portNumber">Port number</param>
        /// <param name="portMode">Port mode</param>
        public void SetAuxIoPortMode(AuxIoPortNumber portNumber, AuxIoPortMode portMode)
        {
            // Both the port and the mode must fit in 0 to 65535, otherwise Convert throws
            // OverflowException before the driver is called.
            var result = _nativeFunctions.TLMC_SetAuxIoPortMode(_deviceHandle, Convert.ToUInt16(portNumber), Convert.ToUInt16(portMode));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetAuxIoPortMode", "Unable to set auxillary I/O port mode.");
            }
        }

        /// <summary>
        /// Gets the auxillary I/O software states.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout</param>
        /// <returns>Aux I/O software states</returns>
        public int GetAuxIoSoftwareStates(TimeSpan waitTimeout)
        {
            // The software states are a 16-bit native value returned as int, so the result always
            // lies in 0 to 65535.
            ushort softwareStates = 0;
            var result = _nativeFunctions.TLMC_GetAuxIoSoftwareStates(_deviceHandle, ref softwareStates, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetAuxIoSoftwareStates", "Unable to get auxillary I/O software states.");
            }

            return Convert.ToInt32(softwareStates);
        }

        /// <summary>
        /// Sets  the auxillary I/O software states.
        /// </summary>
        /// <param name="softwareStates">Software states</param>
        public void SetAuxIoSoftwareStates(int softwareStates)
        {
            // Convert.ToUInt16 throws OverflowException for a negative value or one above 65535.
            // For example, 70000 fails instead of being truncated.
            var result = _nativeFunctions.TLMC_SetAuxIoSoftwareStates(_deviceHandle, Convert.ToUInt16(softwareStates));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetAuxIoSoftwareStates", "Unable to set auxillary I/O software states.");
            }
        }

        #endregion
    }
}

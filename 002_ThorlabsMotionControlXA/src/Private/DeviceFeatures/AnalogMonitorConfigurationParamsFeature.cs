namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The analog monitor configuration parameters feature.
    /// </summary>
    internal class AnalogMonitorConfigurationParamsFeature : DeviceFeature, IAnalogMonitorConfigurationParams
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogMonitorConfigurationParamsFeature"/> class.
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
        internal AnalogMonitorConfigurationParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the analog monitor configuration parameters.
        /// </summary>
        /// <param name="monitorNumber">Analog monitor number</param>
        /// <param name="waitTimeout">wait timeout</param>
        /// <returns>Analog monitor configuration parameters</returns>
        public AnalogMonitorConfigurationParams GetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber, TimeSpan waitTimeout)
        {
            // Reads one monitor at a time. Each monitor number is a separate driver request.
            var nativeParams = new Structs.AnalogMonitorConfigurationParams();
            // Convert.ToUInt16 on the enum throws OverflowException for a value outside 0 to
            // 65535, before the driver is called.
            var result = _nativeFunctions.TLMC_GetAnalogMonitorConfigurationParams(
                _deviceHandle, Convert.ToUInt16(monitorNumber), ref nativeParams, Convert.ToInt64(waitTimeout.TotalMilliseconds));

            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(
                    result, "RENBEVIK_GetAnalogMonitorConfigurationParams", "Unable to get analog monitor configuration parameters.");
            }

            // The interface is implemented explicitly, which is why the cast is needed to reach
            // PopulateFromStruct.
            var managedOutput = new AnalogMonitorConfigurationParams();
            (managedOutput as ITransferNative<Structs.AnalogMonitorConfigurationParams>).PopulateFromStruct(ref nativeParams);
            return managedOutput;
        }

        /// <summary>
        /// Sets analog monitor configuration parameters.
        /// </summary>
        /// <param name="monitorNumber">Analog monitor number</param>
        /// <param name="parameters">Analog monitor configuration parameters</param>
        public void SetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber, AnalogMonitorConfigurationParams parameters)
        {
            // Fields the managed parameters leave unset go to the driver as struct defaults.
            var nativeParams = new Structs.AnalogMonitorConfigurationParams();
            (parameters as ITransferNative<Structs.AnalogMonitorConfigurationParams>).PopulateStruct(ref nativeParams);
            // The monitor number gets the same unsigned 16-bit conversion as in the getter, so an
            // out-of-range enum throws here too.
            var result = _nativeFunctions.TLMC_SetAnalogMonitorConfigurationParams(_deviceHandle, Convert.ToUInt16(monitorNumber), ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(
                    result, "RENBEVIK_SetAnalogMonitorConfigurationParams", "Unable to set analog monitor configuration parameters.");
            }
        }

        #endregion
    }
}

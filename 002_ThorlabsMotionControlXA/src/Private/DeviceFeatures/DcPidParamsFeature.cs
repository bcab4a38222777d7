namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The dc pid params feature.
    /// </summary>
    internal class DcPidParamsFeature : IDcPidParams
    {
        /// <summary>
        /// Passes DC PID parameters through the shared getter and setter.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.DcPidParams, DcPidParams> _feature;

        internal DcPidParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<Structs.DcPidParams, DcPidParams>(
                nativeFunctions, deviceHandle, errorUtilities);
        }

        #region Public Methods and Operators

        /// <summary>
        /// The get dc pid params.
        /// </summary>
        /// <param name="waitTimeout">
        ///     Wait timeout
        /// </param>
        public DcPidParams GetDcPidParams(System.TimeSpan waitTimeout)
        {
            // The timeout is handed on unchanged to the shared getter.
            return _feature.Get(waitTimeout);
        }

        /// <summary>
        /// The set dc pid params.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetDcPidParams(DcPidParams parameters)
        {
            // Conversion to the native struct and error reporting happen in the shared setter.
            _feature.Set(parameters);
        }

        #endregion
    }
}

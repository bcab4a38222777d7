namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The button params feature.
    /// </summary>
    internal class ButtonParamsFeature : IButtonParams
    {
        /// <summary>
        /// Passes button parameters through the shared getter and setter.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.ButtonParams, ButtonParams> _feature;

        internal ButtonParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<Structs.ButtonParams, ButtonParams>(
                nativeFunctions, deviceHandle, errorUtilities);
        }

        #region Public Methods and Operators

        /// <summary>
        /// The get button params.
        /// </summary>
        /// <param name="waitTimeout">
        ///     Wait timeout
        /// </param>
        public ButtonParams GetButtonParams(System.TimeSpan waitTimeout)
        {
            // The timeout is handed on unchanged to the shared getter.
            return _feature.Get(waitTimeout);
        }

        /// <summary>
        /// The set button params.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetButtonParams(ButtonParams parameters)
        {
            // Conversion to the native struct and error reporting happen inside the shared setter.
            _feature.Set(parameters);
        }

        #endregion
    }
}

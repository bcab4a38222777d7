namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    /// <summary>
    /// The device feature.
    /// </summary>
    internal abstract class DeviceFeature
    {
        #region Fields

        /// <summary>
        /// The error utilities.
        /// </summary>
        protected readonly IDeviceErrorUtilities _errorUtilities;

        /// <summary>
        /// The native functions.
        /// </summary>
        protected readonly INativeFunctions _nativeFunctions;

        /// <summary>
        /// The device handle.
        /// </summary>
        protected readonly uint _deviceHandle;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceFeature"/> class.
        /// </summary>
        /// <param name="deviceHandle">
        /// The device handle.
        /// </param>
        /// <param name="nativeFunctions">
        /// The native functions.
        /// </param>
        /// <param name="errorUtilities">
        /// The error Utilities.
        /// </param>
        public DeviceFeature(uint deviceHandle, INativeFunctions nativeFunctions, IDeviceErrorUtilities errorUtilities)
        {
            // The handle is stored without checks. Any uint is accepted, and the driver decides
            // whether it is valid.
            this._deviceHandle = deviceHandle;

            // Both dependencies are checked here so that derived features can use them without
            // null checks.
            if (nativeFunctions == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object nativeFunctions cannot be null.");
            }

            if (errorUtilities == null)
            {
                // With no error utilities there is no device id to report, so the exception
                // carries an empty id.
                throw new XADeviceException(string.Empty, "Object errorUtilities cannot be null.");
            }

            this._errorUtilities = errorUtilities;
            this._nativeFunctions = nativeFunctions;
        }

        #endregion
    }
}

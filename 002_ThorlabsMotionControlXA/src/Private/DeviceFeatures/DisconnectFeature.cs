namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The disconnect feature.
    /// </summary>
    internal class DisconnectFeature : DeviceFeature, IDisconnect
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectFeature"/> class.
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
        internal DisconnectFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The disconnect.
        /// </summary>
        public void Disconnect()
        {
            // The handle is still held by this object afterwards. Later calls made with it depend
            // on how the driver handles a disconnected handle.
            var result = _nativeFunctions.TLMC_Disconnect(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_Disconnect", "Unable to disconnect.");
            }
        }

        #endregion
    }
}

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The bow index feature.
    /// </summary>
    internal class BowIndexFeature : DeviceFeature, IBowIndex
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BowIndexFeature"/> class.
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
        public BowIndexFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The get bow index.
        /// </summary>
        /// <param name="waitTimeout">
        /// The wait timeout.
        /// </param>
        public BowIndex GetBowIndex(TimeSpan waitTimeout)
        {
            // Stays 0 if a failure leaves the value unwritten.
            ushort value = 0;
            var result = _nativeFunctions.TLMC_GetBowIndex(_deviceHandle, ref value, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetBowIndex", "Unable to get bow index.");
            }

            // The native unsigned value is widened to int and then cast. Unknown indices keep
            // their numeric value.
            return (BowIndex)Convert.ToInt32(value);
        }

        /// <summary>
        /// Sets device bow index to the desired mode.
        /// </summary>
        /// <param name="newBowIndex">Bow index value</param>
        /// <param name="waitTimeout">Wait timeout</param>
        public void SetBowIndex(BowIndex newBowIndex, TimeSpan waitTimeout)
        {
            // Only the index goes to the driver. Convert throws if the enum value lies outside 0
            // to 65535.
            var result = _nativeFunctions.TLMC_SetBowIndex(_deviceHandle, Convert.ToUInt16(newBowIndex));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetBowIndex", "Unable to set bow index.");
            }
        }

        #endregion
    }
}

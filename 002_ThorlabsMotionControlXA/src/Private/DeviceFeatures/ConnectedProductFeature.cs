namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using System.Collections.Generic;

    using Thorlabs.MotionControl.XA.DeviceFeatures;

    /// <summary>
    /// The connected product feature.
    /// </summary>
    internal class ConnectedProductFeature : DeviceFeature, IConnectedProduct
    {
        /// <summary>
        /// Product info reads and writes go through the shared getter and setter. The name-based
        /// calls below go to the driver directly.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.ConnectedProductInfo, ConnectedProductInfo> _connectedProductInfoFeature;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedProductFeature"/> class.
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
        internal ConnectedProductFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
            _connectedProductInfoFeature = new RegularGetterSetterFeature<Structs.ConnectedProductInfo, ConnectedProductInfo>(
                nativeFunctions, deviceHandle, errorUtilities);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets Product Information Structure
        /// </summary>
        /// <returns>Product Information Structure</returns>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            // This getter takes no timeout from the caller. Timeout.Unused is passed instead.
            return _connectedProductInfoFeature.Get(Timeout.Unused);
        }

        /// <summary>
        /// Set Product Information Structure
        /// </summary>
        /// <param name="productInfo">Product Information Structure</param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _connectedProductInfoFeature.Set(productInfo);
        }

        /// <summary>
        /// Sets the connected product.
        /// </summary>
        /// <param name="productName">The product name.</param>
        public void SetConnectedProduct(string productName)
        {
            // The product is chosen by name, and that name is also put into the error message.
            var result = _nativeFunctions.TLMC_SetConnectedProduct(_deviceHandle, productName);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetConnectedProduct", string.Format("Unable to set the preset connected product '{0}'.", productName));
            }
        }

        /// <summary>
        /// Gets list of supported connected products.
        /// </summary>
        public IList<string> GetSupportedConnectedProducts()
        {
            // Starts empty, so a call that writes nothing still splits into an empty list.
            var productNames = string.Empty;
            var result = _nativeFunctions.TLMC_GetConnectedProductsSupported(_deviceHandle, out productNames);
            if (result != ResultCode.Success)
            {
                // FunctionNotSupported is not an error here. Devices without this call report an
                // empty list of products.
                if (result == ResultCode.FunctionNotSupported)
                {
                    // If the function is not supported, then return no results.
                    return new List<string>();
                }

                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetConnectedProductsSupported", "Unable to get the preset connected product list.");
            }

            // RemoveEmptyEntries drops the empty piece a trailing or doubled separator would
            // create, so every listed name is non-empty.
            return new List<string>(productNames.Split(new[] { StringUtilities.separatorCharacter }, StringSplitOptions.RemoveEmptyEntries));
        }

        #endregion
    }
}

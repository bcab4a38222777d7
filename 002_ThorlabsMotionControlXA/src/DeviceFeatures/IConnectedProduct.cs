namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    public interface IConnectedProduct
    {
        ConnectedProductInfo GetConnectedProductInfo();

        void SetConnectedProductInfo(ConnectedProductInfo productInfo);

        /// <summary>
        ///     Configures the controller according to the specified product.
        /// </summary>
        /// <param name="productName">
        ///     Product name. Can be any product string in the controller database. e.g.:
        ///     "MLJ050/M".
        /// </param>
        void SetConnectedProduct(string productName);

        /// <summary>
        /// Lists the names that SetConnectedProduct can take.
        /// </summary>
        System.Collections.Generic.IList<string> GetSupportedConnectedProducts();
    }
}

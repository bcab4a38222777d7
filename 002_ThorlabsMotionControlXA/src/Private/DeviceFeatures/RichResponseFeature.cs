/*
 * Fetches the device's rich response through a native call with no timeout and converts the native
 * struct into the public RichResponse type.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using XA;
    using XA.DeviceFeatures;

    internal class RichResponseFeature : DeviceFeature, IRichResponse
    {
        #region Constructors

        internal RichResponseFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public RichResponse GetRichResponse()
        {
            RichResponse richResponse = new RichResponse();
            Structs.RichResponse nativeRichResponse = new Structs.RichResponse();
            // The native struct is filled by reference.
            ResultCode result = _nativeFunctions.TLMC_GetRichResponse(_deviceHandle, ref nativeRichResponse);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_GetRichResponse", "Unable to get rich response.");
            }
            // If ProcessDeviceErrors returns after a failure, the result is built from the
            // default-initialised struct.
            richResponse.PopulateFromStruct(ref nativeRichResponse);
            return richResponse;
        }
        #endregion Methods
    }
}

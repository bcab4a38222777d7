/*
 * Asks the device to restore its factory defaults through a single native call. A failing result
 * code is passed to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using Structs;
    using XA.DeviceFeatures;

    internal class RestoreFactoryDefaultsFeature : DeviceFeature, IRestoreFactoryDefaults
    {
        #region Constructors
        internal RestoreFactoryDefaultsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public void RestoreFactoryDefaults()
        {
            // The call takes only the device handle, with no timeout or parameter group.
            ResultCode result = _nativeFunctions.TLMC_RestoreFactoryDefaults(_deviceHandle);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_RestoreFactoryDefaults", "Unable to restore factory defaults.");
            }
        }
        #endregion Methods
    }
}

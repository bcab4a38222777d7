/*
 * Asks the device to persist one parameter group, identified by its enum value. A failing result
 * code is routed to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class PersistParamsFeature : DeviceFeature, IPersistParams
    {
        #region Constructors

        internal PersistParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // Convert.ToUInt16 uses the enum's numeric value and throws OverflowException for
            // values below 0 or above 65535, before any native call.
            ResultCode result = _nativeFunctions.TLMC_PersistParams(_deviceHandle, Convert.ToUInt16(parameterGroupId));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_PersistParams", "Unable to persist parameters.");
            }
        }
        
        #endregion Methods
    }
}

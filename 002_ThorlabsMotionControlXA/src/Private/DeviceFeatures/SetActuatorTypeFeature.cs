/*
 * Sets the device's actuator type from an integer code through a native call. A failing result
 * code is passed to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class SetActuatorTypeFeature : DeviceFeature, ISetActuatorType
    {
        #region Constructors

        internal SetActuatorTypeFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }
        #endregion Constructors

        #region Methods

        public void SetActuatorType(int actuatorType)
        {
            // Convert.ToUInt16 throws OverflowException for codes below 0 or above 65535, so such
            // values never reach the native call.
            ResultCode result = _nativeFunctions.TLMC_SetActuatorType(_deviceHandle, Convert.ToUInt16(actuatorType));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_SetActuatorType", "Unable to set the actuator type.");
            }
        }
        #endregion Methods
    }
}

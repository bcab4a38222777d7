using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// Class allows device to get and set trigger settings that are only applicable to DCServo and
    /// BrushlessMotor controllers. Not all devices support this feature.
    /// Requires a connection to the device.
    /// </summary>
    internal class TriggerParamsForDcBrushlessFeature : ITriggerParamsForDcBrushless
    {
        /// <summary>
        /// Delegates to the generic getter and setter for the DC servo and brushless trigger
        /// struct.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.TriggerParamsForDcBrushless, TriggerParamsForDcBrushless> _feature;

        internal TriggerParamsForDcBrushlessFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new
                RegularGetterSetterFeature<Structs.TriggerParamsForDcBrushless, TriggerParamsForDcBrushless>(nativeFunctions, deviceHandle,
                    errorUtilities);
        }

        public TriggerParamsForDcBrushless GetTriggerParamsForDcBrushless(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetTriggerParamsForDcBrushless(TriggerParamsForDcBrushless parameters)
        {
            _feature.Set(parameters);
        }
    }
}

using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// Class allows device to get and set trigger settings for steppers. Not all devices support this
    /// feature.
    /// Requires a connection to the device.
    /// </summary>
    internal class TriggerParamsForStepperFeature : ITriggerParamsForStepper
    {
        /// <summary>
        /// Delegates to the generic getter and setter for the stepper trigger struct.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.TriggerParamsForStepper, TriggerParamsForStepper> _feature;

        internal TriggerParamsForStepperFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new
                RegularGetterSetterFeature<Structs.TriggerParamsForStepper, TriggerParamsForStepper>(nativeFunctions, deviceHandle,
                    errorUtilities);
        }

        public TriggerParamsForStepper GetTriggerParamsForStepper(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetTriggerParamsForStepper(TriggerParamsForStepper parameters)
        {
            _feature.Set(parameters);
        }
    }
}

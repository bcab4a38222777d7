using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// Class allows device to get and set velocity settings for moves.
    /// Requires a connection to the device.
    /// </summary>
    internal class VelocityParamsFeature : IVelocityParams
    {
        /// <summary>
        /// Delegates to the generic getter and setter for the velocity parameter struct.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.VelocityParams, VelocityParams> _feature;

        internal VelocityParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new
                RegularGetterSetterFeature<Structs.VelocityParams, VelocityParams>(nativeFunctions, deviceHandle,
                    errorUtilities);
        }

        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetVelocityParams(VelocityParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

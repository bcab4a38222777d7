using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary>
    /// Class allows device to get and set specific stage axis parameters. Not all devices support this feature.
    /// Requires a connection to the device.
    /// </summary>
    internal class StageAxisParamsFeature : IStageAxisParams
    {
        /// <summary>
        /// Delegates to the generic getter and setter, which pair the native struct with its public
        /// counterpart.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.StageAxisParams, StageAxisParams> _feature;

        internal StageAxisParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new
                RegularGetterSetterFeature<Structs.StageAxisParams, StageAxisParams>(nativeFunctions, deviceHandle,
                errorUtilities);
        }

        /// <summary>
        /// The wait timeout is passed through to the generic getter.
        /// </summary>
        public StageAxisParams GetStageAxisParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetStageAxisParams(StageAxisParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

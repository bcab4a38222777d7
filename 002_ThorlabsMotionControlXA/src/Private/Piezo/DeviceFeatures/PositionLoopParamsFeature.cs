/*
 * Exposes get and set of the piezo position loop parameters by delegating to a
 * RegularGetterSetterFeature. The helper is specialised for the native PositionLoopParams struct
 * and its managed counterpart, so the native calls, struct conversion and error handling all live
 * there.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using System;

    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class PositionLoopParamsFeature : IPositionLoopParams
    {
        /// <summary>
        /// Created once in the constructor and reused for every get and set.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.PositionLoopParams, PositionLoopParams> _feature;

        internal PositionLoopParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<Structs.PositionLoopParams, PositionLoopParams>(
                nativeFunctions, deviceHandle, errorUtilities);
        }

        public PositionLoopParams GetPositionLoopParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetPositionLoopParams(PositionLoopParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

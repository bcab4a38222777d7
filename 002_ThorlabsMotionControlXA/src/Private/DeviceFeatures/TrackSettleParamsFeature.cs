using System;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    /// <summary> Class allows device to get and set stage position settle parameters. Not all devices
    /// support this feature.
    /// Requires a connection to the device.</summary>
    internal class TrackSettleParamsFeature : ITrackSettleParams
    {
        /// <summary>
        /// Delegates to the generic getter and setter for the settle parameter struct.
        /// </summary>
        private readonly RegularGetterSetterFeature<Structs.TrackSettleParams, TrackSettleParams> _feature;

        internal TrackSettleParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new
                RegularGetterSetterFeature<Structs.TrackSettleParams, TrackSettleParams>(nativeFunctions, deviceHandle,
                    errorUtilities);
        }

        public TrackSettleParams GetTrackSettleParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetTrackSettleParams(TrackSettleParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

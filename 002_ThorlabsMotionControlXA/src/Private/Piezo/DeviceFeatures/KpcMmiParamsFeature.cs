/*
 * Gets and sets a device's KPC MMI parameters by delegating to a generic getter/setter bound to
 * one device handle. The helper pairs the private Structs type with the public XA.Piezo type that
 * callers use.
 */
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class KpcMmiParamsFeature : IKpcMmiParams
    {
        private readonly RegularGetterSetterFeature<KpcMmiParams, XA.Piezo.KpcMmiParams> _feature;

        /// <summary>
        /// The helper is built once here, so every Get and Set goes to the same handle.
        /// </summary>
        internal KpcMmiParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<KpcMmiParams, XA.Piezo.KpcMmiParams>(nativeFunctions, deviceHandle, errorUtilities);
        }

        public XA.Piezo.KpcMmiParams GetKpcMmiParams(System.TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }
        public void SetKpcMmiParams(XA.Piezo.KpcMmiParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

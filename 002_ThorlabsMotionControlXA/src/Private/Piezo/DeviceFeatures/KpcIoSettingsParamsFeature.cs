/*
 * Reads and writes a device's KPC I/O settings by passing both calls to one generic getter/setter
 * that is built once for this device handle. Callers see only the public XA.Piezo type, and the
 * private Structs type of the same name is the helper's first type argument.
 */
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class KpcIoSettingsParamsFeature : IKpcIoSettingsParams
    {
        private readonly RegularGetterSetterFeature<KpcIoSettingsParams, XA.Piezo.KpcIoSettingsParams> _feature;

        internal KpcIoSettingsParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<KpcIoSettingsParams, XA.Piezo.KpcIoSettingsParams>(nativeFunctions, deviceHandle, errorUtilities);
        }

        public XA.Piezo.KpcIoSettingsParams GetIoSettingsParams(System.TimeSpan waitTimeout)
        {
            // The timeout is passed on unchanged, while the setter takes none.
            return _feature.Get(waitTimeout);
        }
        public void SetIoSettingsParams(XA.Piezo.KpcIoSettingsParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

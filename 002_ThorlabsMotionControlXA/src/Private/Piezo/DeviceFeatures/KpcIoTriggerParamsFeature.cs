/*
 * Reads and writes a device's KPC I/O trigger parameters through one generic getter/setter created
 * in the constructor for a single device handle. Callers exchange the public XA.Piezo type, which
 * the helper pairs with the private Structs type of the same name.
 */
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    internal class KpcIoTriggerParamsFeature : IKpcIoTriggerParams
    {
        private readonly RegularGetterSetterFeature<KpcIoTriggerParams, XA.Piezo.KpcIoTriggerParams> _feature;

        internal KpcIoTriggerParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<KpcIoTriggerParams, XA.Piezo.KpcIoTriggerParams>(nativeFunctions, deviceHandle, errorUtilities);
        }

        public XA.Piezo.KpcIoTriggerParams GetKpcIoTriggerParams(System.TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }
        /// <summary>
        /// Set takes no timeout, unlike Get.
        /// </summary>
        public void SetKpcIoTriggerParams(XA.Piezo.KpcIoTriggerParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

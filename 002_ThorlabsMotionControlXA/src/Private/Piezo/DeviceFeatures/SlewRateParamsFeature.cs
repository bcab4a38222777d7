/*
 * Gives get and set access to the piezo slew rate parameters through a RegularGetterSetterFeature.
 * The helper is built for the native SlewRateParams struct and its managed type, and this class
 * adds no logic of its own.
 */
namespace Thorlabs.MotionControl.XA.Private.Piezo.DeviceFeatures
{
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private.DeviceFeatures;

    internal class SlewRateParamsFeature : ISlewRateParams
    {
        private readonly RegularGetterSetterFeature<Structs.SlewRateParams, SlewRateParams> _feature;

        internal SlewRateParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _feature = new RegularGetterSetterFeature<Structs.SlewRateParams, SlewRateParams>(
                nativeFunctions, deviceHandle, errorUtilities);
        }

        /// <summary>
        /// The timeout is forwarded unchanged to the helper's Get.
        /// </summary>
        public SlewRateParams GetSlewRateParams(System.TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }

        public void SetSlewRateParams(SlewRateParams parameters)
        {
            _feature.Set(parameters);
        }
    }
}

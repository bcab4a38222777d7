/*
 * Provides power parameter reads and writes by delegating both to a RegularGetterSetterFeature
 * specialised for the native and public power parameter types.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using XA;
    using XA.DeviceFeatures;

    internal class PowerParamsFeature : IPowerParams 
    {
        #region Fields
        private readonly RegularGetterSetterFeature<Structs.PowerParams, XA.PowerParams> _feature;
        #endregion Fields

        #region Constructors

        internal PowerParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // The helper receives the native functions, handle and error utilities unchanged and
            // does all conversion and error handling.
            _feature = new RegularGetterSetterFeature<Structs.PowerParams, XA.PowerParams>(nativeFunctions, deviceHandle, errorUtilities);
        }
        #endregion Constructors

        #region Methods

        public PowerParams GetPowerParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }
        public void SetPowerParams(PowerParams parameters)
        {
            _feature.Set(parameters);
        }

        #endregion Methods
    }
}

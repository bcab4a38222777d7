/*
 * Provides potentiometer parameter reads and writes by delegating both to a
 * RegularGetterSetterFeature specialised for the native and public potentiometer types.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using XA;
    using XA.DeviceFeatures;

    internal class PotentiometerParamsFeature : IPotentiometerParams
    {
        #region Fields

        private readonly RegularGetterSetterFeature<Structs.PotentiometerParams, XA.PotentiometerParams> _feature;

        #endregion Fields

        #region Constructors

        internal PotentiometerParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // The generic helper receives the native functions, handle and error utilities
            // unchanged. It does the struct conversion and error reporting.
            _feature = new RegularGetterSetterFeature<Structs.PotentiometerParams, XA.PotentiometerParams>(nativeFunctions, deviceHandle, errorUtilities);
        }
        #endregion Constructors

        #region Methods

        public PotentiometerParams GetPotentiometerParams(TimeSpan waitTimeout)
        {
            // The timeout is passed through. The helper rounds it to whole milliseconds.
            return _feature.Get(waitTimeout);
        }
        public void SetPotentiometerParams(PotentiometerParams parameters)
        {
            _feature.Set(parameters);
        }
        #endregion Methods
    }
}

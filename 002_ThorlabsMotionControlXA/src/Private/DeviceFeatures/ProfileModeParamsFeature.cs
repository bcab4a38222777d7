/*
 * Provides profile-mode parameter reads and writes by delegating both to a
 * RegularGetterSetterFeature specialised for the native and public profile-mode types.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using XA;
    using XA.DeviceFeatures;

    internal class ProfileModeParamsFeature : IProfileModeParams 
    {
        #region Fields
        private readonly RegularGetterSetterFeature<Structs.ProfileModeParams, XA.ProfileModeParams> _feature;
        #endregion Fields

        #region Constructors

        internal ProfileModeParamsFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            // The helper receives the native functions, handle and error utilities unchanged and
            // handles struct conversion and failing result codes.
            _feature = new RegularGetterSetterFeature<Structs.ProfileModeParams, XA.ProfileModeParams>(nativeFunctions, deviceHandle, errorUtilities);
        }
        #endregion Constructors

        #region Methods

        public ProfileModeParams GetProfileModeParams(TimeSpan waitTimeout)
        {
            return _feature.Get(waitTimeout);
        }
        public void SetProfileModeParams(ProfileModeParams parameters)
        {
            _feature.Set(parameters);
        }

        #endregion Methods
    }
}

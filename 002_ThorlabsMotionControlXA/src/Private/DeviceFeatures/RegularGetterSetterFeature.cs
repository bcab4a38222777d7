/*
 * Generic get and set helper shared by simple parameter features. T is the native struct, and U is
 * the public wrapper, which can be created empty, converts to and from T, and supplies a display
 * name for error messages. Reads and writes go through an INativeStructGetterSetter<T> bound to
 * one device handle, and failing result codes are passed to the error utilities.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using XA;
    using XA.DeviceFeatures;

    internal class RegularGetterSetterFeature<T, U> 
        where T : struct
        where U : class, ITransferNative<T>, IUserFriendlyName, new()
    {
        #region Fields

        protected readonly uint _deviceHandle;
        private readonly INativeStructGetterSetter<T> _nativeAccess;
        private readonly IDeviceErrorUtilities _errorUtilities;
        #endregion Fields

        #region Constructors

        public RegularGetterSetterFeature(INativeStructGetterSetter<T> nativeAccess, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
        {
            _deviceHandle = deviceHandle;
            // nativeAccess is checked first, and its error uses errorUtilities.DeviceId.
            // errorUtilities is checked second and reports an empty device id.
            if (nativeAccess == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object nativeAccess cannot be null.");
            }
            if (errorUtilities == null)
            {
                throw new XADeviceException(String.Empty, "Object errorUtilities cannot be null.");
            }
            _errorUtilities = errorUtilities;
            _nativeAccess = nativeAccess;
        }
        
        #endregion Constructors

        #region Methods

        internal U Get(TimeSpan waitTimeout)
        {            
            // The wrapper is created before the native call so its UserFriendlyName is available
            // for the failure message.
            U parametersWrapper = new U();
            T parametersStruct = new T();
            // The timeout is rounded to whole milliseconds by Convert.ToInt64, with ties to even.
            ResultCode result = _nativeAccess.Get(_deviceHandle, ref parametersStruct, Convert.ToInt64(waitTimeout.TotalMilliseconds));
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "Get", "Unable to get " + parametersWrapper.UserFriendlyName + ".");
            }
            // If ProcessDeviceErrors returns after a failure, the wrapper is filled from the
            // default-initialised struct.
            parametersWrapper.PopulateFromStruct(ref parametersStruct);
            return parametersWrapper; 
        }
        internal void Set(U parameters)
        {
            T nativeParams = new T();
            // The native struct starts default-initialised and is filled from parameters before
            // the setter call.
            parameters.PopulateStruct(ref nativeParams);
            ResultCode result = _nativeAccess.Set(_deviceHandle, ref nativeParams);
            if (result != ResultCode.Success)
            {
                _errorUtilities.ProcessDeviceErrors(result, "Set", "Unable to set " + parameters.UserFriendlyName + ".");
            }
        }

        #endregion Methods
    }
}

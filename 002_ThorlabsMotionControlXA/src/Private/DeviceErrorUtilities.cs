/*
 * Turns a native result code for one device into an exception carrying that device's ID. It first
 * lets the shared mapping in ErrorUtilities throw its user-facing exceptions. It then throws
 * XADeviceException for codes outside the ResultCode enum or in the internal-error set. Any other
 * code, such as Success, returns without effect.
 */
using System;

namespace Thorlabs.MotionControl.XA.Private
{
    #region Class

    class DeviceErrorUtilities : ErrorUtilities, IDeviceErrorUtilities
    {
        public DeviceErrorUtilities(string deviceId)
        {
            _deviceId = deviceId;
        }

        #region IDeviceErrorUtilities Members

        public string DeviceId
        {
            get { return _deviceId; }
        }

        public virtual void ProcessDeviceErrors(ResultCode resultCode,
                                                string nativeFunctionName,
                                                string userFriendlyFailureMessage)
        {
            // Runs first so that InsufficientFirmware, which is also in the internal-error set,
            // throws InvalidOperationException rather than XADeviceException.
            ProcessUserConsumedErrors( resultCode, userFriendlyFailureMessage );
            
            if ( IsUnitializedOrUnknownResultCode( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned unknown result code {1}.", nativeFunctionName, resultCode);

                throw new XADeviceException(_deviceId, userFriendlyFailureMessage + " " + resultCodeMessage);
            }

            if ( IsInternalXAError( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned result code {1}.", nativeFunctionName, resultCode);

                throw new XADeviceException(_deviceId, userFriendlyFailureMessage + " " + resultCodeMessage);
            }
        }

        #endregion

        #region Fields

        private String _deviceId;

        #endregion
    }

    #endregion //Class
}

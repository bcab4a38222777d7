/*
 * Maps native result codes from system-level and device-opening calls to exceptions.
 * ProcessSystemErrors mirrors the device handler but throws XASystemException with no device ID.
 * ProcessOpenDeviceErrors runs the same checks with XADeviceException, then handles two codes
 * specific to opening a device. It returns false only for a device that was not found when try
 * behaviour is requested.
 */
using System;

namespace Thorlabs.MotionControl.XA.Private
{
    class SystemErrorUtilities : ErrorUtilities, ISystemErrorUtilities
    {
        #region ISystemErrorUtilities Members

        public virtual void ProcessSystemErrors(ResultCode resultCode,
                                                string nativeFunctionName,
                                                string userFriendlyFailureMessage)
        {
            // Uses the same order as the device handler: user-facing codes first, then unknown
            // codes, then internal errors.
            ProcessUserConsumedErrors( resultCode, userFriendlyFailureMessage );
            
            if( IsUnitializedOrUnknownResultCode( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned unknown result code {1}.", nativeFunctionName, resultCode);

                throw new XASystemException(userFriendlyFailureMessage + " " + resultCodeMessage);
            }

            if ( IsInternalXAError( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned result code {1}.", nativeFunctionName, resultCode);

                throw new XASystemException(userFriendlyFailureMessage + " " + resultCodeMessage);
            }
        }


        /// <summary>
        /// Returns true for every code that does not throw, except DeviceNotFound under try
        /// behaviour, which returns false.
        /// </summary>
        public virtual bool ProcessOpenDeviceErrors(ResultCode resultCode,
                                                    String nativeFunctionName,
                                                    String userFriendlyFailureMessage,
                                                    bool useTryBehavior,
                                                    String deviceId)
        {
            ProcessUserConsumedErrors( resultCode, userFriendlyFailureMessage );
            
            if( IsUnitializedOrUnknownResultCode( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned unknown result code {1}.", nativeFunctionName, resultCode);

                throw new XADeviceException(deviceId, userFriendlyFailureMessage + " " + resultCodeMessage);
            }

            if ( IsInternalXAError( resultCode ) )
            {
                string resultCodeMessage = String.Format("Imported native DLL function {0} returned result code {1}.", nativeFunctionName, resultCode);

                throw new XADeviceException(deviceId, userFriendlyFailureMessage + " " + resultCodeMessage);
            }

            switch ( resultCode )
            {
                case ResultCode.DeviceNotFound:
                    // With useTryBehavior, a missing device is reported as false instead of
                    // XADeviceNotFoundException, so a try-style open fails without an exception.
                    if ( !useTryBehavior )
                        throw new XADeviceNotFoundException("Could not find device \"" + deviceId + "\".");
                    return false;
                
                case ResultCode.DeviceNotSupported:
                    // Thrown whatever the value of useTryBehavior.
                    throw new InvalidOperationException(
                        "Device \"" + deviceId + "\" is not supported.");

                // Reached by Success and by any defined code not thrown earlier.
                default:
                    return true;
            }
        }

        #endregion
    }
}

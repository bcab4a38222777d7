/*
 * Classifies native result codes for the device and system error handlers. A caller first passes a
 * code to ProcessUserConsumedErrors, which throws a specific exception for codes the user can act
 * on. It then uses IsUnitializedOrUnknownResultCode and IsInternalXAError to pick a generic
 * exception. The class holds no state, and its public virtual methods only build message text and
 * throw nothing.
 */
using System;


namespace Thorlabs.MotionControl.XA.Private
{
    #region Class

        abstract class ErrorUtilities
        {
            /// <summary>
            /// Each listed code throws with the caller's message followed by a fixed reason; for
            /// example, Timeout with "Move failed." throws XADeviceTimeoutException with "Move
            /// failed. The operation has timed out.". There is no default case, so any other code,
            /// including Success, returns normally and the caller must classify it further.
            /// </summary>
            protected void ProcessUserConsumedErrors( ResultCode resultCode, string userFriendlyFailureMessage )
            {
                switch ( resultCode )
                {
                    case ResultCode.CalibrationFileNotPresent:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " No calibration file is present.");
                    
                    case ResultCode.ConnectedProductNotSet:
                        throw new XAConnectedProductNotSetException(userFriendlyFailureMessage + " The connected product has not been set.");

                    case ResultCode.ConnectedProductNotSupported:
                        throw new ArgumentException(userFriendlyFailureMessage + " The connected product is not supported.");
                
                    case ResultCode.DataNotLoaded:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " Data has not been loaded.");
                    
                    case ResultCode.InsufficientFirmware:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " The device firmware requires updating.");

                    case ResultCode.InvalidArgument:
                        throw new ArgumentException(userFriendlyFailureMessage + " The method has been called with an invalid argument.");

                    case ResultCode.InvalidHandle:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " The device has been closed, the requested operation is not possible.");
                    
                    case ResultCode.ItemIsReadOnly:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " Item is read only.");
                        
                    case ResultCode.SimulationCreationError:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " Please check the simulation definition.");
                    
                    case ResultCode.StartRequired:
                        throw new InvalidOperationException(userFriendlyFailureMessage + " The SystemManager must be in a started state. Start function must be called before the requested operation can be performed.");

                    case ResultCode.Timeout:
                        throw new XADeviceTimeoutException(userFriendlyFailureMessage + " The operation has timed out.");
                }
            }

            /// <summary>
            /// True for twelve codes. InsufficientFirmware is among them but is also thrown earlier
            /// by ProcessUserConsumedErrors, so in the callers shown it never reaches this check.
            /// </summary>
            protected bool IsInternalXAError( ResultCode resultCode )
            {
                return ( resultCode == ResultCode.AllocationError
                      || resultCode == ResultCode.Fail
                      || resultCode == ResultCode.FunctionNotSupported
                      || resultCode == ResultCode.InsufficientFirmware
                      || resultCode == ResultCode.InternalError
                      || resultCode == ResultCode.LoadParamsError
                      || resultCode == ResultCode.TransportClosed
                      || resultCode == ResultCode.TransportError
                      || resultCode == ResultCode.TransportNotAvailable
                      || resultCode == ResultCode.NotInitialized
                      || resultCode == ResultCode.NoFreeHandles
                      || resultCode == ResultCode.VerificationFailure );
            }

            /// <summary>
            /// True when the value matches no named member of ResultCode, for example an integer
            /// from the native side that the enum does not declare.
            /// </summary>
            protected bool IsUnitializedOrUnknownResultCode( ResultCode resultCode )
            {
                return !Enum.IsDefined(typeof(ResultCode), resultCode);
            }

            /// <summary>
            /// A null name concatenates as an empty string, giving: Actuator "" is not supported by
            /// the device.
            /// </summary>
            public virtual string GetUnsupportedActuatorErrorMessage(string actuatorName)
            {
                return "Actuator \"" + actuatorName + "\" is not supported by the device.";
            }

	        public virtual string GetNullOrEmptyStringErrorMessage(string argumentName)
	        {
                return "Argument \"" + argumentName + "\" cannot be null or empty.";
	        }

	        /// <summary>
	        /// Builds text only, and the caller picks the exception; for example, deviceId "A" and
	        /// typeName "B" give "Device A is not of type B.".
	        /// </summary>
	        public virtual string GetDeviceTypeIncorrectMessage(string deviceId, string typeName)
	        {
                return "Device " + deviceId + " is not of type " + typeName + ".";
	        }
        }

    #endregion //Class
}

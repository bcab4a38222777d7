namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Error helpers for one device: they check the ResultCode from a named native call and build
    /// the standard message strings.
    /// </summary>
    internal interface IDeviceErrorUtilities
    {
        string DeviceId { get; }
        /// <summary>
        /// Receives the failing native function name and a user-facing message, so the resulting
        /// error can report both.
        /// </summary>
        void ProcessDeviceErrors(ResultCode resultCode, string nativeFunctionName, string userFriendlyFailureMessage);
        string GetNullOrEmptyStringErrorMessage(string argumentName);
        string GetUnsupportedActuatorErrorMessage(string actuatorName);
        string GetDeviceTypeIncorrectMessage(string deviceId, string typeName);
    }
}

using System;

using Thorlabs.MotionControl.XA.Private;
namespace Thorlabs.MotionControl.XA.Private 
{
    /// <summary>
    /// Maps native ResultCodes to exceptions or to failure results, and builds the standard error
    /// messages.
    /// </summary>
    interface ISystemErrorUtilities 
    {
        #region Public methods

        /// <summary>
        /// Handles the List of <see cref="ResultCode"/> which are classified as System Errors.
        /// Many system errors throw an exception only if the device is being used in a non-try behaviour mode.
        /// </summary>
        /// <param name="resultCode">The result code.</param>
        /// <param name="nativeFunctionName">Name of the TLMC_Native function that threw the error.
        /// this can be provided by the C# calling function by using nameof(<function name>)</param>
        /// <param name="userFriendlyFailureMessage">The user friendly failure message.</param>
        void ProcessSystemErrors(ResultCode resultCode, String nativeFunctionName, String userFriendlyFailureMessage);

        /// <summary>
        /// Processes and potentially throws exceptions if any system errors have occurred. Obviously in 'Try' behaviour mode no exceptions
        /// are thrown, any errors would be processed by a return value (a bool) and by updating the an IDeviceHandler implementations error (i.e. the device as a whole)
        /// That function IDeviceHandler.GetError.
        /// </summary>
        /// <param name="resultCode">The result code.</param>
        /// <param name="nativeFunctionName">Name of the C++ native function such as TLMC_Open that threw the error. If this function is called from a C#
        ///  function named by the caller's name, the called can pass nameof(<c#callerfunctionname>) as a parameter.</param>
        /// <param name="userFriendlyFailureMessage">The user friendly failure message.</param>
        /// <param name="useTryBehavior">is the function calling this function using 'exceptionless' try behaviour?
        /// If true no exceptions will be thrown, but
        /// an return string error message will be returned.</param>
        /// <param name="deviceId">The serial number of the device (for error messages).</param>
        /// <returns>bool indicating success or failure. true if successful, false if an error occurred</returns>
        bool ProcessOpenDeviceErrors(ResultCode resultCode, String nativeFunctionName, String userFriendlyFailureMessage, Boolean useTryBehavior, String deviceId);

        /// <summary>
        /// Gets the 'Null Or Empty' string error message. Uses a name passed in (by the calling function) as the place where the null or empty argument was passed in.
        /// </summary>
        /// <param name="argumentName">Name of the argument.</param>
        /// <returns>full string error message</returns>
        String GetNullOrEmptyStringErrorMessage(String argumentName);

        /// <summary>
        /// Gets string error message if Actuator is not supported by the calling function.
        /// </summary>
        /// <param name="actuatorName">name of the PiezoMotorActuatorType enum that is being used incorrectly/not supported.</param>
        /// <returns>full string error message</returns>
        String GetUnsupportedActuatorErrorMessage(String actuatorName);


        /// <summary>   
        /// Use this messager to inform the user that the device serial number exists (it is found by the device's
        /// 'Open' method) but that its device type is wrong. An example is trying to cast a IDevice object into a Brushless object.
        /// </summary>
        /// <param name="deviceId">The serial number of the device in string format.</param>
        /// <param name="typeName">Name of the type.</param>
        /// <returns>A full descriptive error message.</returns>
        String GetDeviceTypeIncorrectMessage(String deviceId, String typeName);
        #endregion
    }
}

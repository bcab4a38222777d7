/*
 * Lists the codes the native calls return, with ushort as the underlying type. Values run
 * contiguously from 0 to 26, and a native value outside that range still casts to an unnamed
 * ResultCode.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// Result codes returned by the native functions.
    /// </summary>
    internal enum ResultCode : ushort
    {
        /// <summary>
        /// Zero is Success and is also the value of default(ResultCode).
        /// </summary>
        Success = 0,
        FunctionNotSupported = 1,
        DeviceNotFound = 2,
        DeviceNotSupported = 3,
        Timeout = 4,
        Fail = 5,
        InsufficientFirmware = 6,
        AlreadyStarted = 7,
        StartRequired = 8,
        AllocationError = 9,
        InternalError = 10,
        InvalidHandle = 11,
        InvalidArgument = 12,
        ItemIsReadOnly = 13,
        LoadParamsError = 14,
        TransportError = 15,
        TransportClosed = 16,
        TransportNotAvailable = 17,
        SharingModeNotAvailable = 18,
        NotInitialized = 19,
        NoFreeHandles = 20,
        VerificationFailure = 21,
        DataNotLoaded = 22,
        ConnectedProductNotSupported = 23,
        SimulationCreationError = 24,
        ConnectedProductNotSet = 25,
        CalibrationFileNotPresent = 26
    }
}

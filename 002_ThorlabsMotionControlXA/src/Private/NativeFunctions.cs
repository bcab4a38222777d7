/*
 * Extracts the native motion-control library embedded as a manifest resource in this assembly,
 * loads it, and declares the P/Invoke entry points that the other part of NativeFunctions wraps.
 * The constructor copies the resource into a fresh temporary directory and loads it by full path
 * with LoadLibrary. The DllImport declarations name only the temporary file name and rely on the
 * loader finding that already-loaded module, so an instance must be constructed before any Native_
 * method is first called. Dispose frees the module once, guarded by a flag that also covers the
 * finalizer's call. Every TLMC import uses the Cdecl convention and returns a ResultCode, except
 * the path-separator query, which returns a byte.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
    using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
    using Thorlabs.MotionControl.XA.Private.Structs;
    internal partial class NativeFunctions : INativeFunctions, IDisposable, INativeDeviceBase, INativeGetSettingDisplayNamePathSeparator,
        INativeStructGetterSetter<ButtonParams>, INativeStructGetterSetter<ConnectedProductInfo>, INativeStructGetterSetter<DcPidParams>,
        INativeStructGetterSetter<GeneralMoveParams>, INativeStructGetterSetter<HomeParams>, INativeStructGetterSetter<JogParams>,
        INativeStructGetterSetter<JoystickParams>, INativeStructGetterSetter<KpcIoSettingsParams>, INativeStructGetterSetter<IoTriggerParams>,
        INativeStructGetterSetter<KcubeMmiParams>, INativeStructGetterSetter<KpcMmiParams>, INativeStructGetterSetter<KcubePositionTriggerParams>,
        INativeStructGetterSetter<KcubeIoTriggerParams>, INativeStructGetterSetter<KpcIoTriggerParams>, INativeStructGetterSetter<StepperLoopParams>,
        INativeStructGetterSetter<LcdDisplayParams>, INativeStructGetterSetter<LcdMoveParams>, INativeStructGetterSetter<MoveAbsoluteParams>,
        INativeStructGetterSetter<MoveRelativeParams>, INativeStructGetterSetter<MotorOutputParams>, INativeStructGetterSetter<PowerParams>,
        INativeStructGetterSetter<OutputVoltageControlSourceParams>, INativeStructGetterSetter<Piezo.Structs.PositionLoopParams>,
        INativeStructGetterSetter<SlewRateParams>, INativeStructGetterSetter<PotentiometerParams>, INativeStructGetterSetter<ProfileModeParams>,
        INativeStructGetterSetter<StageAxisParams>, INativeStructGetterSetter<TrackSettleParams>, INativeStructGetterSetter<TriggerParamsForDcBrushless>,
        INativeStructGetterSetter<TriggerParamsForStepper>, INativeStructGetterSetter<VelocityParams>
    {
        // Module handle from LoadLibrary, kept only so Dispose can pass it to FreeLibrary.
        private readonly IntPtr _moduleHandle;
        // Per-instance directory under the temp path that holds the extracted copy of the DLL.
        private readonly string _tempDirectory;
        // Set once FreeLibrary has run, so later Dispose calls, including the one from the
        // finalizer, do nothing.
        private bool _isDisposed;

        // Throws XASystemException before writing any file if the embedded resource cannot be
        // found.
        public NativeFunctions()
        {
            // Must match the manifest resource name exactly, including any namespace prefix the
            // build adds; GetManifestResourceStream returns null rather than throwing when no
            // resource has that name.
            string resourceName = "tlmc_xa_native.dll";
            string tempDllPath;

            // The using block disposes the resource stream after the copy and the load, whether or
            // not an exception is thrown.
            using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resourceStream == null)
                {
                    // A null stream means no resource has this name, so nothing is created on disk
                    // before this throws.
                    throw new XASystemException("Unable to locate the native DLL embedded inside the .NET DLL.");
                }

                // A new GUID per instance gives each construction its own folder under Thorlabs/XA
                // in the temp path, so a second instance never writes over a DLL file that an
                // earlier one still has loaded.
                _tempDirectory = Path.Combine(Path.GetTempPath(), "Thorlabs", "XA", Guid.NewGuid().ToString());
                // Creates the intermediate Thorlabs and XA folders when they are missing and does
                // nothing for folders that already exist.
                Directory.CreateDirectory(_tempDirectory);
                // The file name must equal _tempNativeDllName, the library name every DllImport
                // below uses.
                tempDllPath = Path.Combine(_tempDirectory, _tempNativeDllName);

                // File.Create creates or truncates the file, and this inner using closes it before
                // LoadLibrary runs.
                using (FileStream fileStream = File.Create(tempDllPath))
                {
                    // The stream is new and empty, so this seek only makes explicit that the copy
                    // starts at offset 0.
                    fileStream.Seek(0, SeekOrigin.Begin);
                    // Copies the embedded resource from its current position to the end into the
                    // file.
                    resourceStream.CopyTo(fileStream);
                }

                // Loads by full path only after the file is closed, so no write handle is still
                // open when the loader maps it.
                _moduleHandle = LoadLibrary(tempDllPath);
            }
        }

        // Releases the module loaded by the constructor; the finalizer in the other part of the
        // class also calls this method.
        public void Dispose()
        {
            // A second call, explicit or from the finalizer, returns here without touching the
            // module.
            if (_isDisposed)
            {
                return;
            }

            // FreeLibrary decrements the module's reference count; the DLL is unloaded only when
            // no other loads of it remain in the process.
            FreeLibrary(_moduleHandle);
            // Set after FreeLibrary, so the flag records a release that has been attempted.
            _isDisposed = true;
        }

        #region DLL Imports

        // No CharSet is given, so the path is marshaled with the DllImport default; SetLastError
        // lets Marshal.GetLastWin32Error report why a load failed.
        [DllImport("Kernel32.dll", SetLastError = true)]
        static extern IntPtr LoadLibrary(string path);

        // Declared against the same system library as LoadLibrary under a shorter name; Windows
        // resolves both names to kernel32.
        [DllImport("kernel32", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hModule);

        // Shared by every DllImport below and by the constructor's temp file path; it must be a
        // const because attribute arguments have to be compile-time constants.
        private const string _tempNativeDllName = "tlmc_xa_native_temp.dll";

        // Cdecl makes the caller clean up the arguments; it must agree with how the native exports
        // are built, otherwise calls in a 32-bit process unbalance the stack.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Startup", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Startup(string settings);

        // No arguments; the ResultCode return is marshaled as the enum's underlying integer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Shutdown", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Shutdown();

        // The message is marshaled with the default DllImport character set, like the other string
        // parameters without an attribute.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_AddUserMessageToLog", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_AddUserMessageToLog(string logMessage);

        // Creating and removing a simulation both take only a description string and no device
        // handle.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_CreateSimulation", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_CreateSimulation(string description);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RemoveSimulation", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RemoveSimulation(string description);

        // The ref ushort is passed as a pointer to a 16-bit value that the native side writes.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDeviceListItemCount", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDeviceListItemCount(ref ushort count);

        // [In, Out] makes the marshaler copy native writes back into the managed DeviceInfo array,
        // even when its element type needs conversion.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDeviceListItems", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDeviceListItems(ushort sourceStartIndex, ushort numberOfItemsToCopy, [In, Out] DeviceInfo[] destinationBuffer, ref ushort numberOfItemsCopied);

        // operatingModes is a plain uint here, so the wrapper casts the OperatingModes enum;
        // deviceHandle is written through its ref.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Open", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Open(string device, string transport, uint operatingModes, ref uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Close", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Close(uint deviceHandle);

        // ref passes a pointer to the caller's struct, so the managed struct layout must match the
        // native definition field for field.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDeviceInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDeviceInfo(uint deviceHandle, ref DeviceInfo deviceInfo);

        // Two separate pointers are passed, one for each FirmwareVersion struct.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetFirmwareVersionInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetFirmwareVersionInfo(uint deviceHandle, ref FirmwareVersion deviceFirmwareVersion, ref FirmwareVersion requiredFirmwareVersion);

        // UIntPtr is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, so the user
        // value matches a native pointer-sized integer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RegisterDeviceListChangeHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RegisterDeviceListChangeHandler(IntPtr handler, UIntPtr userData);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_UnregisterDeviceListChangeHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_UnregisterDeviceListChangeHandler(IntPtr handler);

        // level is a 16-bit and filter a 32-bit unsigned integer, both passed by value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RegisterLoggingHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RegisterLoggingHandler(IntPtr handler, ushort level, uint filter, UIntPtr userData);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_UnregisterLoggingHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_UnregisterLoggingHandler(IntPtr handler);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RegisterNotificationHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RegisterNotificationHandler(uint deviceHandle, IntPtr handler, UIntPtr userData);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_UnregisterNotificationHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_UnregisterNotificationHandler(uint deviceHandle, IntPtr handler);

        // Handle-only imports like this one pass the handle as a 32-bit unsigned value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Disconnect", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Disconnect(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SendNoFlashProgramming", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SendNoFlashProgramming(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SendYesFlashProgramming", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SendYesFlashProgramming(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_LoadParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_LoadParams(uint deviceHandle);

        // long is 64-bit in .NET on every platform, so the native wait parameter must be a 64-bit
        // integer too.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RequestStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RequestStatus(uint deviceHandle, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RestoreFactoryDefaults", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RestoreFactoryDefaults(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetRichResponse", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetRichResponse(uint deviceHandle, ref RichResponse richResponse);

        // The item id is a 16-bit value; the single StatusItem is filled through a pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStatusItem", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStatusItem(uint deviceHandle, ushort statusItemId, ref StatusItem statusItem);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStatusItemCount", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStatusItemCount(uint deviceHandle, ref ushort count);

        // Same [In, Out] array marshaling as the device list, here for StatusItem entries.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStatusItems", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStatusItems(uint deviceHandle, ushort sourceStartIndex, ushort numberOfItems, [In, Out] StatusItem[] destinationBuffer, ref ushort numberOfItemsCopied);

        // The new mode is a single byte passed by value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetEndOfMoveMessagesMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetEndOfMoveMessagesMode(uint deviceHandle, byte newMode);

        // The enum parameter is marshaled as its underlying integer type.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetStatusMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetStatusMode(uint deviceHandle, OperatingModes mode);

        // deviceValue goes in as a 64-bit integer; physicalValue and converterUnit are written
        // back through pointers.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_ConvertFromDeviceToPhysical", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_ConvertFromDeviceToPhysical(uint deviceHandle, ushort measure, long deviceValue, ref double physicalValue, ref ushort converterUnit);

        // Here converterUnit and physicalValue are inputs, and only deviceValue is written back.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_ConvertFromPhysicalToDevice", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_ConvertFromPhysicalToDevice(uint deviceHandle, ushort measure, ushort converterUnit, double physicalValue, ref long deviceValue);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetPreferredPhysicalUnit", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetPreferredPhysicalUnit(uint deviceHandle, ushort measure, ref ushort converterUnit);

        // A null buffer with bufferLength 0 is how the wrapper probes for the size; resultLength
        // is written back by both the probe call and the fill call.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetConnectedProductsSupported", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetConnectedProductsSupported(uint deviceHandle, [In, Out] byte[] buffer, uint bufferLength, ref uint resultLength);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_ActivateCalibration", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_ActivateCalibration(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_DeactivateCalibration", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_DeactivateCalibration(uint deviceHandle);

        // The calibration state comes back as a single byte through a pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetCalibrationState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetCalibrationState(uint deviceHandle, ref byte state);

        // The product name is passed as a marshaled string, not a struct.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetConnectedProduct", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetConnectedProduct(uint deviceHandle, string productName);

        // Neither the get nor the set of ConnectedProductInfo takes a wait limit at the native
        // level.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetConnectedProductInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetConnectedProductInfo(uint deviceHandle, ref ConnectedProductInfo productInfo);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetConnectedProductInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetConnectedProductInfo(uint deviceHandle, ref ConnectedProductInfo productInfo);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RegisterPacketHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RegisterPacketHandler(uint deviceHandle, IntPtr handler, UIntPtr userData);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_UnregisterPacketHandler", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_UnregisterPacketHandler(uint deviceHandle, IntPtr handler);

        // Takes a raw pointer and a byte count, so the caller must pin the managed buffer;
        // Internal_TLMC_WritePacket does this with a fixed block.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_WritePacket", CallingConvention = CallingConvention.Cdecl)]
        static unsafe extern ResultCode Native_TLMC_WritePacket(uint deviceHandle, byte* buffer, uint count);

        // Home takes only the handle and a 64-bit wait limit.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Home", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Home(uint deviceHandle, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Identify", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Identify(uint deviceHandle);

        // The channel is a single byte, so at most 256 distinct values can be addressed.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_RackIdentify", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_RackIdentify(uint deviceHandle, byte channel);

        // MoveMode is marshaled as its underlying integer, and param as a signed 32-bit value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Move", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Move(uint deviceHandle, MoveMode moveType, int param, long maxWaitInMilliseconds);

        // The parameter group id is a 16-bit value chosen by the caller.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PersistParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PersistParams(uint deviceHandle, ushort parameterGroupId);

        // The stop mode is one byte, followed by the 64-bit wait limit.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_Stop", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_Stop(uint deviceHandle, byte mode, long maxWaitInMilliseconds);

        // The actuator type is a 16-bit value passed by value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetActuatorType", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetActuatorType(uint deviceHandle, ushort actuatorType);

        // This struct name is unqualified here but resolves to the same type the wrapper names
        // with its Structs prefix.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetAnalogMonitorConfigurationParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetAnalogMonitorConfigurationParams(uint deviceHandle, ushort monitorNumber, ref AnalogMonitorConfigurationParams analogMonitorConfigurationParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetAnalogMonitorConfigurationParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetAnalogMonitorConfigurationParams(uint deviceHandle, ushort monitorNumber, ref AnalogMonitorConfigurationParams analogMonitorConfigurationParams);

        // Port number and mode are both 16-bit; the mode is written back through a pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetAuxIoPortMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetAuxIoPortMode(uint deviceHandle, ushort portNumber, ref ushort portMode, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetAuxIoPortMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetAuxIoPortMode(uint deviceHandle, ushort portNumber, ushort portMode);

        // The software states are one 16-bit value in both directions.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetAuxIoSoftwareStates", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetAuxIoSoftwareStates(uint deviceHandle, ref ushort softwareStates, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetAuxIoSoftwareStates", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetAuxIoSoftwareStates(uint deviceHandle, ushort softwareStates);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetButtonParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetButtonParams(uint deviceHandle, ref ButtonParams ButtonParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetButtonParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetButtonParams(uint deviceHandle, ref ButtonParams ButtonParams);

        // scenario is a 16-bit selector passed before the struct pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetCurrentLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetCurrentLoopParams(uint deviceHandle, ushort scenario, ref CurrentLoopParams currentLoopParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetCurrentLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetCurrentLoopParams(uint deviceHandle, ushort scenario, ref CurrentLoopParams currentLoopParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDcPidParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDcPidParams(uint deviceHandle, ref DcPidParams dcPidParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetDcPidParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetDcPidParams(uint deviceHandle, ref DcPidParams dcPidParams);

        // Input states are read as a 32-bit value, while the output states below are a single
        // byte.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDigitalInputStates", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDigitalInputStates(uint deviceHandle, ref uint states, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetDigitalOutputStates", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetDigitalOutputStates(uint deviceHandle, ref byte states, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetDigitalOutputStates", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetDigitalOutputStates(uint deviceHandle, byte states);

        // The EnableState is read through a pointer, while the setter below takes it by value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetEnableState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetEnableState(uint deviceHandle, ref EnableState channelEnableState, long maxWaitInMilliseconds);

        // One of the few setters with a wait limit at the native level.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetEnableState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetEnableState(uint deviceHandle, EnableState channelEnableState, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetGeneralMoveParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetGeneralMoveParams(uint deviceHandle, ref GeneralMoveParams generalMoveParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetGeneralMoveParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetGeneralMoveParams(uint deviceHandle, ref GeneralMoveParams generalMoveParams);

        // Only a getter is declared for HardwareInfo.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetHardwareInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetHardwareInfo(uint deviceHandle, ref HardwareInfo hardwareInfo, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetHomeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetHomeParams(uint deviceHandle, ref HomeParams homeParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetHomeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetHomeParams(uint deviceHandle, ref HomeParams homeParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetJogParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetJogParams(uint deviceHandle, ref JogParams jogParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetJogParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetJogParams(uint deviceHandle, ref JogParams jogParams);

        // The port count is a single byte and this call takes no wait limit.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetIoConfigurationNumberOfPortsSupported", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetIoConfigurationNumberOfPortsSupported(uint deviceHandle, ref byte numberOfPorts);

        // Per-port configuration passes the 16-bit port number before the struct pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetIoConfigurationParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetIoConfigurationParams(uint deviceHandle, ushort portNumber, ref IoConfigurationParams ioConfigurationgParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetIoConfigurationParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetIoConfigurationParams(uint deviceHandle, ushort portNumber, ref IoConfigurationParams ioConfigurationParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetIoPositionTriggerEnableState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetIoPositionTriggerEnableState(uint deviceHandle, ref IoPositionTriggerEnableState ioPositionTriggerEnableState, long maxWaitInMilliseconds);

        // The enable state is passed by value here, together with a wait limit.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetIoPositionTriggerEnableState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetIoPositionTriggerEnableState(uint deviceHandle, IoPositionTriggerEnableState ioPositionTriggerEnableState, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetIoTriggerParams(uint deviceHandle, ref IoTriggerParams ioTriggergParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetIoTriggerParams(uint deviceHandle, ref IoTriggerParams ioTriggerParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetJoystickParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetJoystickParams(uint deviceHandle, ref JoystickParams joystickParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetJoystickParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetJoystickParams(uint deviceHandle, ref JoystickParams joystickParams);

        // KcubeMmiParams has its own entry points, separate from the TLMC_PZ_ ones for
        // KpcMmiParams.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetKcubeMmiParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetKcubeMmiParams(uint deviceHandle, ref KcubeMmiParams kcubeMmiParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetKcubeMmiParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetKcubeMmiParams(uint deviceHandle, ref KcubeMmiParams kcubeMmiParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetKcubePositionTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetKcubePositionTriggerParams(uint deviceHandle, ref KcubePositionTriggerParams kcubePositionTriggerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetKcubePositionTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetKcubePositionTriggerParams(uint deviceHandle, ref KcubePositionTriggerParams kcubePositionTriggerParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetKcubeIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetKcubeIoTriggerParams(uint deviceHandle, ref KcubeIoTriggerParams kcubeIoTriggerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetKcubeIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetKcubeIoTriggerParams(uint deviceHandle, ref KcubeIoTriggerParams kcubeIoTriggerParams);

        // The parameter name repeats the type name StepperLoopParams, which C# allows in a
        // declaration.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStepperLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStepperLoopParams(uint deviceHandle, ref StepperLoopParams StepperLoopParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetStepperLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetStepperLoopParams(uint deviceHandle, ref StepperLoopParams StepperLoopParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetLcdDisplayParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetLcdDisplayParams(uint deviceHandle, ref LcdDisplayParams lcdDisplayParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetLcdDisplayParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetLcdDisplayParams(uint deviceHandle, ref LcdDisplayParams lcdDisplayParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetLcdMoveParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetLcdMoveParams(uint deviceHandle, ref LcdMoveParams lcdMoveParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetLcdMoveParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetLcdMoveParams(uint deviceHandle, ref LcdMoveParams lcdMoveParams);

        // Limit switch parameters use the same getter-with-wait and setter-without-wait shape as
        // the typed pairs.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetLimitSwitchParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetLimitSwitchParams(uint deviceHandle, ref LimitSwitchParams limitSwitchParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetLimitSwitchParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetLimitSwitchParams(uint deviceHandle, ref LimitSwitchParams limitSwitchParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetMotorOutputParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetMotorOutputParams(uint deviceHandle, ref MotorOutputParams motorOutputParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetMotorOutputParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetMotorOutputParams(uint deviceHandle, ref MotorOutputParams motorOutputParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetMoveAbsoluteParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetMoveAbsoluteParams(uint deviceHandle, ref MoveAbsoluteParams moveAbsoluteParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetMoveAbsoluteParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetMoveAbsoluteParams(uint deviceHandle, ref MoveAbsoluteParams moveAbsoluteParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetMoveRelativeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetMoveRelativeParams(uint deviceHandle, ref MoveRelativeParams moveRelativeParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetMoveRelativeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetMoveRelativeParams(uint deviceHandle, ref MoveRelativeParams moveRelativeParams);

        // Piezo entries keep the TLMC_PZ_ prefix in both the entry point and the managed name,
        // which keeps them apart from non-piezo calls with similar names.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetKpcIoSettingsParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetKpcIoSettingsParams(uint deviceHandle, ref KpcIoSettingsParams ioSettingsParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetKpcIoSettingsParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetKpcIoSettingsParams(uint deviceHandle, ref KpcIoSettingsParams ioSettingsParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetKpcIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetKpcIoTriggerParams(uint deviceHandle, ref KpcIoTriggerParams kpcIoTriggerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetKpcIoTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetKpcIoTriggerParams(uint deviceHandle, ref KpcIoTriggerParams kpcIoTriggerParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetKpcMmiParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetKpcMmiParams(uint deviceHandle, ref KpcMmiParams kpcMmiParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetKpcMmiParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetKpcMmiParams(uint deviceHandle, ref KpcMmiParams kpcMmiParams);

        // The getter reads a struct, but the setter below sends only a 16-bit maximum value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetMaxOutputVoltageParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetMaxOutputVoltageParams(uint deviceHandle, ref MaxOutputVoltageParams maxOutputVoltageParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetMaxOutputVoltage", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetMaxOutputVoltage(uint deviceHandle, ushort newMaxOutputVoltage);

        // Maximum travel is a 16-bit unsigned value in both directions.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetMaxTravel", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetMaxTravel(uint deviceHandle, ref ushort maxTravel, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetMaxTravel", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetMaxTravel(uint deviceHandle, ushort newMaxTravel);

        // The output voltage is a signed 16-bit value in both directions.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetOutputVoltage", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetOutputVoltage(uint deviceHandle, ref short pOutputVoltage, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetOutputVoltage", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetOutputVoltage(uint deviceHandle, short newOutputVoltage);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetOutputVoltageControlSourceParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetOutputVoltageControlSourceParams(uint deviceHandle, ref OutputVoltageControlSourceParams outputVoltageControlSourceParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetOutputVoltageControlSourceParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetOutputVoltageControlSourceParams(uint deviceHandle, ref OutputVoltageControlSourceParams outputVoltageControlSourceParams);

        // One lookup table sample is passed through a pointer per call.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetOutputWaveformLookupTableSample", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetOutputWaveformLookupTableSample(uint deviceHandle, ref OutputWaveformLookupTableSample outputWaveformLookupTableSample);

        // Start and stop take only the handle.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_StartOutputWaveform", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_StartOutputWaveform(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_StopOutputWaveform", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_StopOutputWaveform(uint deviceHandle);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetOutputWaveformParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetOutputWaveformParams(uint deviceHandle, ref OutputWaveformParams outputWaveformParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetOutputWaveformParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetOutputWaveformParams(uint deviceHandle, ref OutputWaveformParams outputWaveformParams);

        // The TLMC_PZ_ entry takes the piezo struct without a scenario, unlike
        // TLMC_GetPositionLoopParams further down.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetPositionLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetPositionLoopParams(uint deviceHandle, ref Piezo.Structs.PositionLoopParams positionLoopParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetPositionLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetPositionLoopParams(uint deviceHandle, ref Piezo.Structs.PositionLoopParams positionLoopParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetSlewRateParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetSlewRateParams(uint deviceHandle, ref SlewRateParams SlewRateParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetSlewRateParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetSlewRateParams(uint deviceHandle, ref SlewRateParams SlewRateParams);

        // The piezo position is a signed 16-bit value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetPosition", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetPosition(uint deviceHandle, ref short pPosition, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetPosition", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetPosition(uint deviceHandle, short position);

        // The enum from the public Piezo namespace is written back through a pointer as its
        // underlying integer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetPositionControlMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetPositionControlMode(uint deviceHandle, ref global::Thorlabs.MotionControl.XA.Piezo.PositionControlMode pPositionControlMode, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetPositionControlMode", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetPositionControlMode(uint deviceHandle, global::Thorlabs.MotionControl.XA.Piezo.PositionControlMode newPositionControlMode, long maxWaitInMilliseconds);

        // Besides the handle, only the 64-bit wait limit is passed.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_SetZero", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_SetZero(uint deviceHandle, long maxWaitInMilliseconds);

        // The position counter is a signed 32-bit value in both directions.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetPositionCounter", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetPositionCounter(uint deviceHandle, ref int pPositionCounter, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetPositionCounter", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetPositionCounter(uint deviceHandle, int newPositionCounter);

        // The full PiezoStatus struct is filled through a pointer; the bits variant below returns
        // a single 32-bit value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetStatus(uint deviceHandle, ref PiezoStatus piezoStatus, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_PZ_GetStatusBits", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_PZ_GetStatusBits(uint deviceHandle, ref uint piezoStatusBits, long maxWaitInMilliseconds);

        // The non-piezo variant takes a 16-bit scenario before the Structs.PositionLoopParams
        // pointer.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetPositionLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetPositionLoopParams(uint deviceHandle, ushort scenario, ref Structs.PositionLoopParams positionLoopParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetPositionLoopParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetPositionLoopParams(uint deviceHandle, ushort scenario, ref Structs.PositionLoopParams positionLoopParams);

        // The potentiometer parameters follow the usual getter-with-wait and setter-without-wait
        // pattern.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetPotentiometerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetPotentiometerParams(uint deviceHandle, ref PotentiometerParams PotentiometerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetPotentiometerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetPotentiometerParams(uint deviceHandle, ref PotentiometerParams PotentiometerParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetPowerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetPowerParams(uint deviceHandle, ref PowerParams PowerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetPowerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetPowerParams(uint deviceHandle, ref PowerParams PowerParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetProfileModeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetProfileModeParams(uint deviceHandle, ref ProfileModeParams profileModeParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetProfileModeParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetProfileModeParams(uint deviceHandle, ref ProfileModeParams profileModeParams);

        // The bay number is a 16-bit input; the occupied state is written back as a 16-bit value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetRackBayOccupiedState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetRackBayOccupiedState(uint deviceHandle, ushort bayNumber, ref ushort state, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStageAxisParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStageAxisParams(uint deviceHandle, ref StageAxisParams stageAxisParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetStageAxisParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetStageAxisParams(uint deviceHandle, ref StageAxisParams stageAxisParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetTrackSettleParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetTrackSettleParams(uint deviceHandle, ref TrackSettleParams trackSettleParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetTrackSettleParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetTrackSettleParams(uint deviceHandle, ref TrackSettleParams trackSettleParams);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetTriggerParamsForDcBrushless", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetTriggerParamsForDcBrushless(uint deviceHandle, ref TriggerParamsForDcBrushless triggerParamsForDcBrushless, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetTriggerParamsForDcBrushless", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetTriggerParamsForDcBrushless(uint deviceHandle, ref TriggerParamsForDcBrushless triggerParamsForDcBrushless);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetTriggerParamsForStepper", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetTriggerParamsForStepper(uint deviceHandle, ref TriggerParamsForStepper triggerParamsForStepper, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetTriggerParamsForStepper", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetTriggerParamsForStepper(uint deviceHandle, ref TriggerParamsForStepper triggerParamsForStepper);

        // The universal status is available as a struct here and as a 32-bit bit set below.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetUniversalStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetUniversalStatus(uint deviceHandle, ref UniversalStatus universalStatus, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetUniversalStatusBits", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetUniversalStatusBits(uint deviceHandle, ref uint universalStatusBits, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetVelocityParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetVelocityParams(uint deviceHandle, ref VelocityParams velocityParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetVelocityParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetVelocityParams(uint deviceHandle, ref VelocityParams velocityParams);

        // Only this string parameter carries an explicit LPStr attribute; other string parameters
        // get the default DllImport string marshaling.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSetting", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetSetting(uint deviceHandle, [MarshalAs(UnmanagedType.LPStr)] string settingName, ref Setting setting, long maxWaitInMilliseconds);

        // Returns a bare byte instead of a ResultCode, so a failure cannot be reported through a
        // code; the wrapper decodes the byte as a one-character string.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSettingDisplayNamePathSeparator", CallingConvention = CallingConvention.Cdecl)]
        static extern byte Native_TLMC_GetSettingDisplayNamePathSeparator();

        // The new Value is passed through a pointer, and the setting name as a marshaled string.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetSetting", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetSetting(uint deviceHandle, string settingName, ref Value newValue);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSettingCount", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetSettingCount(uint deviceHandle, ref ushort count);

        // The Setting array is marshaled [In, Out], so native writes appear in the managed array.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSettings", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetSettings(uint deviceHandle, ushort sourceStartIndex, ushort numberOfItems, [In, Out] Setting[] destinationBuffer, ref ushort numberOfItemsCopied);

        // The setting name goes with every buffer call, so the probe and the fill call refer to
        // the same setting.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSettingDiscreteValues", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetSettingDiscreteValues(uint deviceHandle, string settingName, [In, Out] byte[] destinationBuffer, uint bufferLength, ref uint resultLength);

        // The two byte options come after resultLength, so the argument order differs from the
        // other buffer queries; the wrapper passes the same option values to both calls.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetSettingsAsString", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetSettingsAsString(uint deviceHandle, [In, Out] byte[] destinationBuffer, uint bufferLength, ref uint resultLength, byte requiredFormat, byte includeReadOnlyItems);

        // The whole settings text goes to the native side as one marshaled string.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetSettingsFromString", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetSettingsFromString(uint deviceHandle, string settings);

        // StepperStatus is filled through a pointer with a wait limit.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStepperStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStepperStatus(uint deviceHandle, ref StepperStatus stepperStatus, long maxWaitInMilliseconds);

        // All ADC inputs come back together in one AdcInputs struct.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetAdcInputs", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetAdcInputs(uint deviceHandle, ref AdcInputs adcInputs, long maxWaitInMilliseconds);

        // The lock state is read through a pointer, while the setter below takes it by value.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetKcubeMmiLockState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetKcubeMmiLockState(uint deviceHandle, ref KcubeMmiLockState lockState, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetKcubeMmiLockState", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetKcubeMmiLockState(uint deviceHandle, KcubeMmiLockState lockState);

        // The encoder counter is a signed 32-bit value, like the position counter.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetEncoderCounter", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetEncoderCounter(uint deviceHandle, ref int encoderCounter, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetEncoderCounter", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetEncoderCounter(uint deviceHandle, int newEncoderCounter);

        // The bow index is a 16-bit unsigned value in both directions.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetBowIndex", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetBowIndex(uint deviceHandle, ref ushort bowIndex, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetBowIndex", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetBowIndex(uint deviceHandle, ushort newBowIndex);

        // Stepper trigger settings cross as a single 16-bit value rather than as a struct.
        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_GetStepperTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_GetStepperTriggerParams(uint deviceHandle, ref ushort stepperTriggerParams, long maxWaitInMilliseconds);

        [DllImport(_tempNativeDllName, EntryPoint = "TLMC_SetStepperTriggerParams", CallingConvention = CallingConvention.Cdecl)]
        static extern ResultCode Native_TLMC_SetStepperTriggerParams(uint deviceHandle, ushort stepperTriggerParams);

        #endregion

    }
}

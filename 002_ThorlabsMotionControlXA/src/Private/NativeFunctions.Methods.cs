/*
 * Forwards the wrapper calls of NativeFunctions to the private extern Native_ declarations in the
 * class's other part. Each native ResultCode comes back unchanged; failures are not turned into
 * exceptions. The typed Get and Set overloads differ only in the struct type of their ref
 * argument, so overload resolution alone picks the native entry point, and generic code can call
 * one method shape for many parameter structs. Three string queries use the same sequence: ask for
 * a length with a null buffer, allocate one byte more, fill the buffer, and decode it only on
 * Success. Packet writes pin the managed array for the length of the native call, and the
 * finalizer hands off to Dispose so the loaded module is released.
 */
using System;

namespace Thorlabs.MotionControl.XA.Private
{
    using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
    using Thorlabs.MotionControl.XA.Private.Structs;
    internal partial class NativeFunctions
    {
        /// <summary>
        /// Decodes into .NET strings both the zero-filled byte buffers returned by the string
        /// queries below and the single path-separator byte; it is the only instance state this
        /// part of the class keeps.
        /// </summary>
        StringUtilities _stringUtilities = new StringUtilities();

        /// <summary>
        /// Dispose is not followed by GC.SuppressFinalize, so this finalizer still runs after an
        /// explicit Dispose; the _isDisposed check inside Dispose then returns early, so
        /// FreeLibrary is reached at most once per instance.
        /// </summary>
        ~NativeFunctions()
        {
            Dispose();
        }

        #region INativeFunctions Members

        /// <summary>
        /// The settings text has no MarshalAs attribute, so it is marshaled with the DllImport
        /// default character set. No wrapper here converts a failure code into an exception, so the
        /// caller must check the returned code.
        /// </summary>
        public ResultCode TLMC_Startup(string settings)
        {
            return Native_TLMC_Startup(settings);
        }

        /// <summary>
        /// Takes no device handle, unlike most calls below; the returned code is the only sign of
        /// failure.
        /// </summary>
        public ResultCode TLMC_Shutdown()
        {
            return Native_TLMC_Shutdown();
        }

        /// <summary>
        /// The message string crosses as a plain marshaled string; nothing in this layer formats,
        /// trims or checks it.
        /// </summary>
        public ResultCode TLMC_AddUserMessageToLog(string logMessage)
        {
            return Native_TLMC_AddUserMessageToLog(logMessage);
        }

        /// <summary>
        /// Disconnect, Close, LoadParams, RestoreFactoryDefaults and the two flash-programming
        /// calls take nothing but the 32-bit handle that TLMC_Open writes through its ref argument.
        /// </summary>
        public ResultCode TLMC_Disconnect(uint deviceHandle)
        {
            return Native_TLMC_Disconnect(deviceHandle);
        }

        /// <summary>
        /// Paired with TLMC_SendYesFlashProgramming below; each forwards only the handle, so the
        /// caller alone decides which one to send.
        /// </summary>
        public ResultCode TLMC_SendNoFlashProgramming(uint deviceHandle)
        {
            return Native_TLMC_SendNoFlashProgramming(deviceHandle);
        }

        public ResultCode TLMC_SendYesFlashProgramming(uint deviceHandle)
        {
            return Native_TLMC_SendYesFlashProgramming(deviceHandle);
        }

        public ResultCode TLMC_LoadParams(uint deviceHandle)
        {
            return Native_TLMC_LoadParams(deviceHandle);
        }

        /// <summary>
        /// One of the few handle-level calls that also carries a wait limit, passed through as a
        /// 64-bit long with no clamping or conversion in this layer.
        /// </summary>
        public ResultCode TLMC_RequestStatus(uint deviceHandle, long maxWaitInMilliseconds)
        {
            return Native_TLMC_RequestStatus(deviceHandle, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_RestoreFactoryDefaults(uint deviceHandle)
        {
            return Native_TLMC_RestoreFactoryDefaults(deviceHandle);
        }

        /// <summary>
        /// The count is written through the ref parameter, which gives callers a size for the
        /// DeviceInfo array they hand to TLMC_GetDeviceListItems next.
        /// </summary>
        public ResultCode TLMC_GetDeviceListItemCount(ref ushort count)
        {
            return Native_TLMC_GetDeviceListItemCount(ref count);
        }

        /// <summary>
        /// The array is marshaled [In, Out], so entries written by the native side are visible in
        /// deviceInfoItems afterwards. It should hold at least numberOfItems elements.
        /// numberOfItemsCopied says how many entries were actually filled, and only that many
        /// should be read.
        /// </summary>
        public ResultCode TLMC_GetDeviceListItems(ushort sourceStartIndex, ushort numberOfItems, DeviceInfo[] deviceInfoItems, ref ushort numberOfItemsCopied)
        {
            return Native_TLMC_GetDeviceListItems(sourceStartIndex, numberOfItems, deviceInfoItems, ref numberOfItemsCopied);
        }

        /// <summary>
        /// The OperatingModes enum is cast to uint because the native TLMC_Open import declares a
        /// plain uint; TLMC_SetStatusMode, by contrast, passes the enum itself. On success
        /// deviceHandle receives the handle that every per-device call in this class expects.
        /// </summary>
        public ResultCode TLMC_Open(string device, string transport, OperatingModes operatingModes, ref uint deviceHandle)
        {
            return Native_TLMC_Open(device, transport, (uint)operatingModes, ref deviceHandle);
        }

        public ResultCode TLMC_Close(uint deviceHandle)
        {
            return Native_TLMC_Close(deviceHandle);
        }

        /// <summary>
        /// The native side fills the caller's DeviceInfo in place through the ref, so the managed
        /// struct layout has to match what the native library writes.
        /// </summary>
        public ResultCode TLMC_GetDeviceInfo(uint deviceHandle, ref DeviceInfo deviceInfo)
        {
            return Native_TLMC_GetDeviceInfo(deviceHandle, ref deviceInfo);
        }

        /// <summary>
        /// One call fills two structs, one named for the device and one for the required version;
        /// comparing them is left to the caller.
        /// </summary>
        public ResultCode TLMC_GetFirmwareVersionInfo(uint deviceHandle, ref FirmwareVersion deviceFirmwareVersion, ref FirmwareVersion requiredFirmwareVersion)
        {
            return Native_TLMC_GetFirmwareVersionInfo(deviceHandle, ref deviceFirmwareVersion, ref requiredFirmwareVersion);
        }

        /// <summary>
        /// Only a raw function pointer and a pointer-sized user value cross to native code. This
        /// class keeps no reference to whatever produced the pointer, so if it came from a
        /// delegate, the caller must keep that delegate alive for as long as it stays registered.
        /// </summary>
        public ResultCode TLMC_RegisterDeviceListChangeHandler(IntPtr handler, UIntPtr userData)
        {
            return Native_TLMC_RegisterDeviceListChangeHandler(handler, userData);
        }

        /// <summary>
        /// Takes just the pointer, so the value must be the same one given at registration; the
        /// user value plays no part in unregistering.
        /// </summary>
        public ResultCode TLMC_UnregisterDeviceListChangeHandler(IntPtr handler)
        {
            return Native_TLMC_UnregisterDeviceListChangeHandler(handler);
        }

        /// <summary>
        /// Level and filter are forwarded as raw integers; no enum in this layer limits their
        /// values.
        /// </summary>
        public ResultCode TLMC_RegisterLoggingHandler(IntPtr handler, ushort level, uint filter, UIntPtr userData)
        {
            return Native_TLMC_RegisterLoggingHandler(handler, level, filter, userData);
        }

        public ResultCode TLMC_UnregisterLoggingHandler(IntPtr handler)
        {
            return Native_TLMC_UnregisterLoggingHandler(handler);
        }

        /// <summary>
        /// Same pointer-plus-user-value pattern as the device-list handler, but scoped to one
        /// device handle.
        /// </summary>
        public ResultCode TLMC_RegisterNotificationHandler(uint deviceHandle, IntPtr handler, UIntPtr userData)
        {
            return Native_TLMC_RegisterNotificationHandler(deviceHandle, handler, userData);
        }

        /// <summary>
        /// Unregistering needs both the handle and the pointer, matching how the handler was
        /// registered.
        /// </summary>
        public ResultCode TLMC_UnregisterNotificationHandler(uint deviceHandle, IntPtr handler)
        {
            return Native_TLMC_UnregisterNotificationHandler(deviceHandle, handler);
        }

        /// <summary>
        /// Packet handlers follow the same per-device registration pattern as notification
        /// handlers, including the same rule on how long the pointer must stay valid.
        /// </summary>
        public ResultCode TLMC_RegisterPacketHandler(uint deviceHandle, IntPtr handler, UIntPtr userData)
        {
            return Native_TLMC_RegisterPacketHandler(deviceHandle, handler, userData);
        }

        public ResultCode TLMC_UnregisterPacketHandler(uint deviceHandle, IntPtr handler)
        {
            return Native_TLMC_UnregisterPacketHandler(deviceHandle, handler);
        }

        /// <summary>
        /// Reads one RichResponse for the handle into the caller's struct; this read takes no wait
        /// limit.
        /// </summary>
        public ResultCode TLMC_GetRichResponse(uint deviceHandle, ref RichResponse richResponse)
        {
            return Native_TLMC_GetRichResponse(deviceHandle, ref richResponse);
        }

        /// <summary>
        /// Looks up a single status item by its id, whereas TLMC_GetStatusItems below copies a
        /// range by position.
        /// </summary>
        public ResultCode TLMC_GetStatusItem(uint deviceHandle, ushort statusItemId, ref StatusItem statusItem)
        {
            return Native_TLMC_GetStatusItem(deviceHandle, statusItemId, ref statusItem);
        }

        /// <summary>
        /// With TLMC_GetStatusItems this follows the same count-then-range pattern as the device
        /// list.
        /// </summary>
        public ResultCode TLMC_GetStatusItemCount(uint deviceHandle, ref ushort count)
        {
            return Native_TLMC_GetStatusItemCount(deviceHandle, ref count);
        }

        /// <summary>
        /// As with the device list, statusItems is marshaled [In, Out], and numberOfItemsCopied
        /// reports how many entries hold data.
        /// </summary>
        public ResultCode TLMC_GetStatusItems(uint deviceHandle, ushort sourceStartIndex, ushort numberOfItems, StatusItem[] statusItems, ref ushort numberOfItemsCopied)
        {
            return Native_TLMC_GetStatusItems(deviceHandle, sourceStartIndex, numberOfItems, statusItems, ref numberOfItemsCopied);
        }

        /// <summary>
        /// The enum goes straight to an import typed with OperatingModes, so it is marshaled as its
        /// underlying integer without the explicit cast TLMC_Open needs.
        /// </summary>
        public ResultCode TLMC_SetStatusMode(uint deviceHandle, OperatingModes mode)
        {
            return Native_TLMC_SetStatusMode(deviceHandle, mode);
        }

        /// <summary>
        /// The mode travels as a single raw byte; nothing checks its range before the native call.
        /// </summary>
        public ResultCode TLMC_SetEndOfMoveMessagesMode(uint deviceHandle, byte mode)
        {
            return Native_TLMC_SetEndOfMoveMessagesMode(deviceHandle, mode);
        }

        /// <summary>
        /// Converts a raw device integer for the given measure into a double, and also reports
        /// through converterUnit which unit the native side used for that result.
        /// </summary>
        public ResultCode TLMC_ConvertFromDeviceToPhysical(uint deviceHandle, ushort measure, long deviceValue, ref double physicalValue, ref ushort converterUnit)
        {
            return Native_TLMC_ConvertFromDeviceToPhysical(deviceHandle, measure, deviceValue, ref physicalValue, ref converterUnit);
        }

        /// <summary>
        /// Reverse of the conversion above: here converterUnit is an input naming the unit of
        /// physicalValue, and the 64-bit integer result comes back through deviceValue.
        /// </summary>
        public ResultCode TLMC_ConvertFromPhysicalToDevice(uint deviceHandle, ushort measure, ushort converterUnit, double physicalValue, ref long deviceValue)
        {
            return Native_TLMC_ConvertFromPhysicalToDevice(deviceHandle, measure, converterUnit, physicalValue, ref deviceValue);
        }

        /// <summary>
        /// Gives a caller a converterUnit to pass into TLMC_ConvertFromPhysicalToDevice for a given
        /// measure.
        /// </summary>
        public ResultCode TLMC_GetPreferredPhysicalUnit(uint deviceHandle, ushort measure, ref ushort converterUnit)
        {
            return Native_TLMC_GetPreferredPhysicalUnit(deviceHandle, measure, ref converterUnit);
        }

        /// <summary>
        /// Activate and Deactivate take only the handle; TLMC_GetCalibrationState reports the
        /// current state as a single byte.
        /// </summary>
        public ResultCode TLMC_ActivateCalibration(uint deviceHandle)
        {
            return Native_TLMC_ActivateCalibration(deviceHandle);
        }

        public ResultCode TLMC_DeactivateCalibration(uint deviceHandle)
        {
            return Native_TLMC_DeactivateCalibration(deviceHandle);
        }

        public ResultCode TLMC_GetCalibrationState(uint deviceHandle, ref byte state)
        {
            return Native_TLMC_GetCalibrationState(deviceHandle, ref state);
        }

        #endregion

        #region Individual calls to the native functions to help with writing generic code.

        #region INativeConnectedProduct Members

        /// <summary>
        /// The wait argument is accepted so this overload has the same shape as the other typed Get
        /// methods, but the native TLMC_GetConnectedProductInfo import takes no wait, so the
        /// argument is not forwarded.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref ConnectedProductInfo productInfo, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetConnectedProductInfo(deviceHandle, ref productInfo);
        }

        /// <summary>
        /// Sends the caller's struct by ref with no wait limit, like every typed Set overload.
        /// </summary>
        public ResultCode Set(uint deviceHandle, ref ConnectedProductInfo productInfo)
        {
            return Native_TLMC_SetConnectedProductInfo(deviceHandle, ref productInfo);
        }

        /// <summary>
        /// Selects the connected product by a name string instead of a struct; the list text from
        /// TLMC_GetConnectedProductsSupported is the matching query.
        /// </summary>
        public ResultCode TLMC_SetConnectedProduct(uint deviceHandle, string productName)
        {
            return Native_TLMC_SetConnectedProduct(deviceHandle, productName);
        }

        /// <summary>
        /// Returns the supported product list as one decoded string, not an array; splitting it, if
        /// needed, is up to the caller.
        /// </summary>
        public ResultCode TLMC_GetConnectedProductsSupported(uint deviceHandle, out string productList)
        {
            // Starts at zero so the probe call can report, through the ref, the length it needs.
            uint inSize = 0;
            // Probe call: a null buffer of length 0 asks only for the size. Its ResultCode is
            // discarded, so only the second call's code reaches the caller.
            Native_TLMC_GetConnectedProductsSupported(deviceHandle, null, 0, ref inSize);
            // Adds one byte to the reported length. A reported 12 gives a 13-byte buffer, and
            // because new arrays are zero-filled, that last byte stays zero when the native side
            // writes exactly 12 bytes.
            inSize++;

            byte[] buffer = new byte[inSize];

            // Assigned before the fill call so the out parameter holds an empty string on every
            // failure path.
            productList = string.Empty;

            // inSize is both the buffer length passed in and, through the ref, the length reported
            // back.
            ResultCode result = Native_TLMC_GetConnectedProductsSupported(deviceHandle, buffer, inSize, ref inSize);

            if (result == ResultCode.Success)
            {
                // Decoding happens only on Success; any other code leaves productList empty and is
                // returned as is.
                productList = _stringUtilities.GetFromCString(buffer);
            }

            return result;
        }

        #endregion

        #region INativeActuatorConfiguration Members

        #region INativeSetActuatorType Members

        /// <summary>
        /// The actuator type is a raw ushort; this layer has no enum for it and does not validate
        /// it.
        /// </summary>
        public ResultCode TLMC_SetActuatorType(uint deviceHandle, ushort actuatorType)
        {
            return Native_TLMC_SetActuatorType(deviceHandle, actuatorType);
        }

        #endregion

        #region INativeAnalogMonitorConfigurationParams Members

        /// <summary>
        /// monitorNumber picks which monitor's parameters are read; the Structs prefix names the
        /// non-piezo struct namespace explicitly.
        /// </summary>
        public ResultCode TLMC_GetAnalogMonitorConfigurationParams(uint deviceHandle, ushort monitorNumber, ref Structs.AnalogMonitorConfigurationParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetAnalogMonitorConfigurationParams(deviceHandle, monitorNumber, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetAnalogMonitorConfigurationParams(uint deviceHandle, ushort monitorNumber, ref Structs.AnalogMonitorConfigurationParams parameters)
        {
            return Native_TLMC_SetAnalogMonitorConfigurationParams(deviceHandle, monitorNumber, ref parameters);
        }

        #endregion

        #region INativeAuxIo Members

        /// <summary>
        /// Port modes are read and written per portNumber, each as a raw ushort.
        /// </summary>
        public ResultCode TLMC_GetAuxIoPortMode(uint deviceHandle, ushort portNumber, ref ushort portMode, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetAuxIoPortMode(deviceHandle, portNumber, ref portMode, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetAuxIoPortMode(uint deviceHandle, ushort portNumber, ushort portMode)
        {
            return Native_TLMC_SetAuxIoPortMode(deviceHandle, portNumber, portMode);
        }

        /// <summary>
        /// The software states travel as one ushort in both directions; the getter takes a wait
        /// limit and the setter does not.
        /// </summary>
        public ResultCode TLMC_GetAuxIoSoftwareStates(uint deviceHandle, ref ushort softwareStates, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetAuxIoSoftwareStates(deviceHandle, ref softwareStates, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetAuxIoSoftwareStates(uint deviceHandle, ushort softwareStates)
        {
            return Native_TLMC_SetAuxIoSoftwareStates(deviceHandle, softwareStates);
        }
        #endregion

        #region INativeButtonParams Members

        /// <summary>
        /// Start of the typed Get/Set pairs. Every Get fills the caller's struct through ref and
        /// takes a wait limit, and every Set sends the struct by ref without one.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref ButtonParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetButtonParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref ButtonParams parameters)
        {
            return Native_TLMC_SetButtonParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeCurrentLoopParams Members

        /// <summary>
        /// scenario selects which parameter set is read or written, so it goes to both calls of the
        /// pair.
        /// </summary>
        public ResultCode TLMC_GetCurrentLoopParams(uint deviceHandle, ushort scenario, ref CurrentLoopParams currentLoopParams, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetCurrentLoopParams(deviceHandle, scenario, ref currentLoopParams, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetCurrentLoopParams(uint deviceHandle, ushort scenario, ref CurrentLoopParams currentLoopParams)
        {
            return Native_TLMC_SetCurrentLoopParams(deviceHandle, scenario, ref currentLoopParams);
        }
        #endregion

        #region INativeDcPidParams Members

        /// <summary>
        /// Named Get/Set like the other struct pairs; the DcPidParams type of the ref argument is
        /// what routes the call to this pair.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref DcPidParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetDcPidParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref DcPidParams parameters)
        {
            return Native_TLMC_SetDcPidParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeDigitalIo Members

        /// <summary>
        /// Inputs come back as a 32-bit uint, while the outputs below are a single byte, so the two
        /// state sets differ in width.
        /// </summary>
        public ResultCode TLMC_GetDigitalInputStates(uint deviceHandle, ref uint states, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetDigitalInputStates(deviceHandle, ref states, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_GetDigitalOutputStates(uint deviceHandle, ref byte states, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetDigitalOutputStates(deviceHandle, ref states, maxWaitInMilliseconds);
        }

        /// <summary>
        /// Writes all output states at once as one byte value.
        /// </summary>
        public ResultCode TLMC_SetDigitalOutputStates(uint deviceHandle, byte newStates)
        {
            return Native_TLMC_SetDigitalOutputStates(deviceHandle, newStates);
        }
        #endregion

        #region INativeEnableState Members

        /// <summary>
        /// The EnableState value is read through a ref and written by value.
        /// </summary>
        public ResultCode TLMC_GetEnableState(uint deviceHandle, ref EnableState channelEnableState, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetEnableState(deviceHandle, ref channelEnableState, maxWaitInMilliseconds);
        }

        /// <summary>
        /// Unlike most setters in this file, this one also takes a wait limit.
        /// </summary>
        public ResultCode TLMC_SetEnableState(uint deviceHandle, EnableState channelEnableState, long maxWaitInMilliseconds)
        {
            return Native_TLMC_SetEnableState(deviceHandle, channelEnableState, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeGeneralMoveParams Members

        public ResultCode Get(uint deviceHandle, ref GeneralMoveParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetGeneralMoveParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref GeneralMoveParams parameters)
        {
            return Native_TLMC_SetGeneralMoveParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeHardwareInfo Members

        /// <summary>
        /// Read-only here: this class has no matching setter for HardwareInfo.
        /// </summary>
        public ResultCode TLMC_GetHardwareInfo(uint deviceHandle, ref HardwareInfo hardwareInfo, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetHardwareInfo(deviceHandle, ref hardwareInfo, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeHomeParams Members

        public ResultCode Get(uint deviceHandle, ref HomeParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetHomeParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref HomeParams parameters)
        {
            return Native_TLMC_SetHomeParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeJogParams Members

        public ResultCode Get(uint deviceHandle, ref JogParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetJogParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref JogParams parameters)
        {
            return Native_TLMC_SetJogParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeIoConfiguration Members

        /// <summary>
        /// The port count comes back as a single byte with no wait limit, unlike the per-port
        /// parameter read below.
        /// </summary>
        public ResultCode TLMC_GetIoConfigurationNumberOfPortsSupported(uint deviceHandle, ref byte numberOfPorts)
        {
            return Native_TLMC_GetIoConfigurationNumberOfPortsSupported(deviceHandle, ref numberOfPorts);
        }

        /// <summary>
        /// Like the aux I/O calls, configuration is addressed by portNumber rather than by a
        /// separate struct type per port.
        /// </summary>
        public ResultCode TLMC_GetIoConfigurationParams(uint deviceHandle, ushort portNumber, ref IoConfigurationParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetIoConfigurationParams(deviceHandle, portNumber, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetIoConfigurationParams(uint deviceHandle, ushort portNumber, ref IoConfigurationParams parameters)
        {
            return Native_TLMC_SetIoConfigurationParams(deviceHandle, portNumber, ref parameters);
        }
        #endregion

        #region INativeIoPositionTriggerEnableState Members

        /// <summary>
        /// The enable state is read through a ref but written by value, and both directions take a
        /// wait limit.
        /// </summary>
        public ResultCode TLMC_GetIoPositionTriggerEnableState(uint deviceHandle, ref IoPositionTriggerEnableState ioPositionTriggerEnableState, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetIoPositionTriggerEnableState(deviceHandle, ref ioPositionTriggerEnableState, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetIoPositionTriggerEnableState(uint deviceHandle, IoPositionTriggerEnableState ioPositionTriggerEnableState, long maxWaitInMilliseconds)
        {
            return Native_TLMC_SetIoPositionTriggerEnableState(deviceHandle, ioPositionTriggerEnableState, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeIoTriggerParams Members

        public ResultCode Get(uint deviceHandle, ref IoTriggerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetIoTriggerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref IoTriggerParams parameters)
        {
            return Native_TLMC_SetIoTriggerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeJoystickParams Members

        public ResultCode Get(uint deviceHandle, ref JoystickParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetJoystickParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref JoystickParams parameters)
        {
            return Native_TLMC_SetJoystickParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKcubeMmiParams Members

        /// <summary>
        /// KcubeMmiParams and KpcMmiParams further down are separate struct types, so each has its
        /// own overload and its own native entry.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref KcubeMmiParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetKcubeMmiParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KcubeMmiParams parameters)
        {
            return Native_TLMC_SetKcubeMmiParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKcubePositionTriggerParams Members

        public ResultCode Get(uint deviceHandle, ref KcubePositionTriggerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetKcubePositionTriggerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KcubePositionTriggerParams parameters)
        {
            return Native_TLMC_SetKcubePositionTriggerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKcubeIoTriggerParams Members

        public ResultCode Get(uint deviceHandle, ref KcubeIoTriggerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetKcubeIoTriggerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KcubeIoTriggerParams parameters)
        {
            return Native_TLMC_SetKcubeIoTriggerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKpcIoSettingsParams Members

        /// <summary>
        /// Although shaped like the generic overloads, this pair routes to TLMC_PZ_ entry points;
        /// the KpcIoSettingsParams type alone selects them.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref KpcIoSettingsParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetKpcIoSettingsParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KpcIoSettingsParams parameters)
        {
            return Native_TLMC_PZ_SetKpcIoSettingsParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKpcIoTriggerParams Members

        public ResultCode Get(uint deviceHandle, ref KpcIoTriggerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetKpcIoTriggerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KpcIoTriggerParams parameters)
        {
            return Native_TLMC_PZ_SetKpcIoTriggerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeKpcMmiParams Members

        public ResultCode Get(uint deviceHandle, ref KpcMmiParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetKpcMmiParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref KpcMmiParams parameters)
        {
            return Native_TLMC_PZ_SetKpcMmiParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeLcdDisplayParams Members

        /// <summary>
        /// LCD display parameters and LCD move parameters are two distinct struct types, each with
        /// its own Get/Set pair.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref LcdDisplayParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetLcdDisplayParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref LcdDisplayParams parameters)
        {
            return Native_TLMC_SetLcdDisplayParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeLcdMoveParams Members

        public ResultCode Get(uint deviceHandle, ref LcdMoveParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetLcdMoveParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref LcdMoveParams parameters)
        {
            return Native_TLMC_SetLcdMoveParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeMaxOutputVoltageParams Members

        /// <summary>
        /// Reads a whole params struct, while the matching setter below sends only a single ushort
        /// value.
        /// </summary>
        public ResultCode TLMC_PZ_GetMaxOutputVoltageParams(uint deviceHandle, ref MaxOutputVoltageParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetMaxOutputVoltageParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_SetMaxOutputVoltage(uint deviceHandle, ushort newMaxOutputVoltage)
        {
            return Native_TLMC_PZ_SetMaxOutputVoltage(deviceHandle, newMaxOutputVoltage);
        }
        #endregion

        #region INativeMaxTravel Members

        /// <summary>
        /// Maximum travel is a ushort in both directions, so only values from 0 to 65535 can be
        /// expressed.
        /// </summary>
        public ResultCode TLMC_PZ_GetMaxTravel(uint deviceHandle, ref ushort maxTravel, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetMaxTravel(deviceHandle, ref maxTravel, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_SetMaxTravel(uint deviceHandle, ushort newMaxTravel)
        {
            return Native_TLMC_PZ_SetMaxTravel(deviceHandle, newMaxTravel);
        }
        #endregion

        #region INativeOutputVoltage Members

        /// <summary>
        /// The output voltage travels as a signed 16-bit short in both directions, so raw values
        /// run from -32768 to 32767.
        /// </summary>
        public ResultCode TLMC_PZ_GetOutputVoltage(uint deviceHandle, ref short outputVoltage, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetOutputVoltage(deviceHandle, ref outputVoltage, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_SetOutputVoltage(uint deviceHandle, short newOutputVoltage)
        {
            return Native_TLMC_PZ_SetOutputVoltage(deviceHandle, newOutputVoltage);
        }
        #endregion

        #region INativeOutputVoltageControlSourceParams Members

        public ResultCode Get(uint deviceHandle, ref OutputVoltageControlSourceParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetOutputVoltageControlSourceParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref OutputVoltageControlSourceParams parameters)
        {
            return Native_TLMC_PZ_SetOutputVoltageControlSourceParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativePositionLoopParams Members

        /// <summary>
        /// Both imported namespaces define a type named PositionLoopParams, so the Piezo.Structs
        /// prefix is needed to pick this overload's type.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref Piezo.Structs.PositionLoopParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetPositionLoopParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref Piezo.Structs.PositionLoopParams parameters)
        {
            return Native_TLMC_PZ_SetPositionLoopParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativePotentiometerParams

        public ResultCode Get(uint deviceHandle, ref PotentiometerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetPotentiometerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref PotentiometerParams parameters)
        {
            return Native_TLMC_SetPotentiometerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeOutputWaveformLookupTableSample Members

        /// <summary>
        /// Sends one lookup table sample per call, by ref; this class has no getter for samples.
        /// </summary>
        public ResultCode TLMC_PZ_SetOutputWaveformLookupTableSample(uint deviceHandle, ref OutputWaveformLookupTableSample newOutputWaveformLookupTableSample)
        {
            return Native_TLMC_PZ_SetOutputWaveformLookupTableSample(deviceHandle, ref newOutputWaveformLookupTableSample);
        }
        #endregion

        #region INativeOutputWaveformParams Members

        /// <summary>
        /// Waveform parameters are read and written as a struct; starting and stopping below take
        /// only the handle.
        /// </summary>
        public ResultCode TLMC_PZ_GetOutputWaveformParams(uint deviceHandle, ref OutputWaveformParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetOutputWaveformParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_SetOutputWaveformParams(uint deviceHandle, ref OutputWaveformParams parameters)
        {
            return Native_TLMC_PZ_SetOutputWaveformParams(deviceHandle, ref parameters);
        }

        /// <summary>
        /// Start and Stop carry no parameters, so any configuration they depend on must already
        /// have been sent through the calls above.
        /// </summary>
        public ResultCode TLMC_PZ_StartOutputWaveform(uint deviceHandle)
        {
            return Native_TLMC_PZ_StartOutputWaveform(deviceHandle);
        }

        public ResultCode TLMC_PZ_StopOutputWaveform(uint deviceHandle)
        {
            return Native_TLMC_PZ_StopOutputWaveform(deviceHandle);
        }
        #endregion

        #region INativePosition Members

        /// <summary>
        /// Position is a signed 16-bit short here, unlike the 32-bit position counter further down.
        /// </summary>
        public ResultCode TLMC_PZ_GetPosition(uint deviceHandle, ref short Position, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetPosition(deviceHandle, ref Position, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_SetPosition(uint deviceHandle, short position)
        {
            return Native_TLMC_PZ_SetPosition(deviceHandle, position);
        }
        #endregion

        #region INativePositionControlMode Members

        /// <summary>
        /// global:: anchors name lookup at the root namespace, so PositionControlMode resolves to
        /// the public Piezo namespace and not to anything inside the Private namespace this file
        /// sits in.
        /// </summary>
        public ResultCode TLMC_PZ_GetPositionControlMode(uint deviceHandle, ref global::Thorlabs.MotionControl.XA.Piezo.PositionControlMode positionControlMode, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetPositionControlMode(deviceHandle, ref positionControlMode, maxWaitInMilliseconds);
        }

        /// <summary>
        /// Setting the mode also takes a wait limit, like TLMC_SetEnableState.
        /// </summary>
        public ResultCode TLMC_PZ_SetPositionControlMode(uint deviceHandle, global::Thorlabs.MotionControl.XA.Piezo.PositionControlMode newPositionControlMode, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_SetPositionControlMode(deviceHandle, newPositionControlMode, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeSlewRateParams Members

        public ResultCode Get(uint deviceHandle, ref SlewRateParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetSlewRateParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref SlewRateParams parameters)
        {
            return Native_TLMC_PZ_SetSlewRateParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeStatus Members

        /// <summary>
        /// The full status struct and the raw status bits come from separate native calls; the bits
        /// arrive as one uint.
        /// </summary>
        public ResultCode TLMC_PZ_GetStatus(uint deviceHandle, ref Piezo.Structs.PiezoStatus status, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetStatus(deviceHandle, ref status, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_PZ_GetStatusBits(uint deviceHandle, ref uint piezoStatusBits, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_GetStatusBits(deviceHandle, ref piezoStatusBits, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeSetZero Members

        /// <summary>
        /// Besides the handle, this takes only a wait limit; no target value is sent.
        /// </summary>
        public ResultCode TLMC_PZ_SetZero(uint deviceHandle, long maxWaitInMilliseconds)
        {
            return Native_TLMC_PZ_SetZero(deviceHandle, maxWaitInMilliseconds);
        }

        #endregion

        #region INativePositionCounter Members

        /// <summary>
        /// The counter is a signed 32-bit int in both directions, wider than the piezo position
        /// above.
        /// </summary>
        public ResultCode TLMC_GetPositionCounter(uint deviceHandle, ref int positionCounter, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetPositionCounter(deviceHandle, ref positionCounter, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetPositionCounter(uint deviceHandle, int newPositionCounter)
        {
            return Native_TLMC_SetPositionCounter(deviceHandle, newPositionCounter);
        }

        #endregion

        #region INativePositionLoopParams Members

        /// <summary>
        /// Non-piezo PositionLoopParams needs an extra scenario argument, so it does not match the
        /// typed Get/Set shape and keeps named methods.
        /// </summary>
        public ResultCode TLMC_GetPositionLoopParams(uint deviceHandle, ushort scenario, ref Structs.PositionLoopParams positionLoopParams, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetPositionLoopParams(deviceHandle, scenario, ref positionLoopParams, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetPositionLoopParams(uint deviceHandle, ushort scenario, ref Structs.PositionLoopParams positionLoopParams)
        {
            return Native_TLMC_SetPositionLoopParams(deviceHandle, scenario, ref positionLoopParams);
        }
        #endregion

        #region INativePowerParams Members

        public ResultCode Get(uint deviceHandle, ref PowerParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetPowerParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref PowerParams parameters)
        {
            return Native_TLMC_SetPowerParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeProfileModeParams Members

        public ResultCode Get(uint deviceHandle, ref ProfileModeParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetProfileModeParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref ProfileModeParams parameters)
        {
            return Native_TLMC_SetProfileModeParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeRackBayState Members

        /// <summary>
        /// bayNumber selects the bay; the occupied state comes back as a ushort.
        /// </summary>
        public ResultCode TLMC_GetRackBayOccupiedState(uint deviceHandle, ushort bayNumber, ref ushort state, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetRackBayOccupiedState(deviceHandle, bayNumber, ref state, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeStageAxisParams Members

        public ResultCode Get(uint deviceHandle, ref StageAxisParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetStageAxisParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref StageAxisParams parameters)
        {
            return Native_TLMC_SetStageAxisParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeTrackSettleParams Members

        public ResultCode Get(uint deviceHandle, ref TrackSettleParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetTrackSettleParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref TrackSettleParams parameters)
        {
            return Native_TLMC_SetTrackSettleParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeTriggerParamsForDcBrushless Members

        /// <summary>
        /// Separate trigger structs exist for DC brushless and stepper devices, each with its own
        /// typed pair.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref TriggerParamsForDcBrushless parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetTriggerParamsForDcBrushless(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref TriggerParamsForDcBrushless parameters)
        {
            return Native_TLMC_SetTriggerParamsForDcBrushless(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeTriggerParamsForStepper Members

        public ResultCode Get(uint deviceHandle, ref TriggerParamsForStepper parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetTriggerParamsForStepper(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref TriggerParamsForStepper parameters)
        {
            return Native_TLMC_SetTriggerParamsForStepper(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeUniversalStatus Members

        /// <summary>
        /// Like the piezo status above, the universal status is available both as a struct and as a
        /// raw uint of bits.
        /// </summary>
        public ResultCode TLMC_GetUniversalStatus(uint deviceHandle, ref UniversalStatus universalStatus, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetUniversalStatus(deviceHandle, ref universalStatus, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_GetUniversalStatusBits(uint deviceHandle, ref uint universalStatusBits, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetUniversalStatusBits(deviceHandle, ref universalStatusBits, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeStepperLoopParams Members

        public ResultCode Get(uint deviceHandle, ref StepperLoopParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetStepperLoopParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref StepperLoopParams parameters)
        {
            return Native_TLMC_SetStepperLoopParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeMotorOutputParams Members

        public ResultCode Get(uint deviceHandle, ref MotorOutputParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetMotorOutputParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref MotorOutputParams parameters)
        {
            return Native_TLMC_SetMotorOutputParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeMoveAbsoluteParams Members

        /// <summary>
        /// Absolute and relative move parameters are separate struct types with their own
        /// overloads.
        /// </summary>
        public ResultCode Get(uint deviceHandle, ref MoveAbsoluteParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetMoveAbsoluteParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref MoveAbsoluteParams parameters)
        {
            return Native_TLMC_SetMoveAbsoluteParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeMoveRelativeParams Members

        public ResultCode Get(uint deviceHandle, ref MoveRelativeParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetMoveRelativeParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref MoveRelativeParams parameters)
        {
            return Native_TLMC_SetMoveRelativeParams(deviceHandle, ref parameters);
        }
        #endregion

        #region INativeVelocityParams Members

        public ResultCode Get(uint deviceHandle, ref VelocityParams parameters, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetVelocityParams(deviceHandle, ref parameters, maxWaitInMilliseconds);
        }

        public ResultCode Set(uint deviceHandle, ref VelocityParams parameters)
        {
            return Native_TLMC_SetVelocityParams(deviceHandle, ref parameters);
        }
        #endregion
        #region INativeLimitSwitchParams Members

        /// <summary>
        /// LimitSwitchParams is not among the generic struct interfaces this class implements, so
        /// it keeps named TLMC_ methods.
        /// </summary>
        public ResultCode TLMC_GetLimitSwitchParams(uint deviceHandle, ref LimitSwitchParams limitSwitchParams, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetLimitSwitchParams(deviceHandle, ref limitSwitchParams, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetLimitSwitchParams(uint deviceHandle, ref LimitSwitchParams limitSwitchParams)
        {
            return Native_TLMC_SetLimitSwitchParams(deviceHandle, ref limitSwitchParams);
        }
        #endregion

        #endregion

        #endregion

        #region INativeRaw

        #region INativeDeviceRawCommand Members

        /// <summary>
        /// Home passes a wait limit. Identify and RackIdentify below send only the handle, plus a
        /// channel byte for the rack variant.
        /// </summary>
        public ResultCode TLMC_Home(uint deviceHandle, long maxWaitInMilliseconds)
        {
            return Native_TLMC_Home(deviceHandle, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_Identify(uint deviceHandle)
        {
            return Native_TLMC_Identify(deviceHandle);
        }

        public ResultCode TLMC_RackIdentify(uint deviceHandle, byte channel)
        {
            return Native_TLMC_RackIdentify(deviceHandle, channel);
        }
        #endregion

        #region INativeDeviceParameterRawCommand Members

        /// <summary>
        /// The MoveMode enum goes to an import typed with MoveMode, and the single int param is
        /// forwarded unchanged for every move type.
        /// </summary>
        public ResultCode TLMC_Move(uint deviceHandle, MoveMode moveType, int param, long maxWaitInMilliseconds)
        {
            return Native_TLMC_Move(deviceHandle, moveType, param, maxWaitInMilliseconds);
        }

        /// <summary>
        /// parameterGroupId is a raw ushort chosen by the caller; nothing in this layer maps it to
        /// a struct type.
        /// </summary>
        public ResultCode TLMC_PersistParams(uint deviceHandle, ushort parameterGroupId)
        {
            return Native_TLMC_PersistParams(deviceHandle, parameterGroupId);
        }

        /// <summary>
        /// The stop mode is a raw byte, and the call also takes a wait limit.
        /// </summary>
        public ResultCode TLMC_Stop(uint deviceHandle, byte mode, long maxWaitInMilliseconds)
        {
            return Native_TLMC_Stop(deviceHandle, mode, maxWaitInMilliseconds);
        }
        #endregion


        #region INativeSettings Members

        /// <summary>
        /// Looks a setting up by its name; the import marks that name explicitly as an LPStr
        /// string.
        /// </summary>
        public ResultCode TLMC_GetSetting(uint deviceHandle, string settingName, ref Setting setting, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetSetting(deviceHandle, settingName, ref setting, maxWaitInMilliseconds);
        }

        /// <summary>
        /// The new value goes by ref as a Value struct, and unlike the getter this call takes no
        /// wait limit.
        /// </summary>
        public ResultCode TLMC_SetSetting(uint deviceHandle, string settingName, ref Value newValue)
        {
            return Native_TLMC_SetSetting(deviceHandle, settingName, ref newValue);
        }

        /// <summary>
        /// Count and range calls for settings follow the same pattern as the device list and the
        /// status items.
        /// </summary>
        public ResultCode TLMC_GetSettingCount(uint deviceHandle, ref ushort count)
        {
            return Native_TLMC_GetSettingCount(deviceHandle, ref count);
        }

        /// <summary>
        /// settingItems is marshaled [In, Out]; numberOfItemsCopied gives how many entries were
        /// filled.
        /// </summary>
        public ResultCode TLMC_GetSettings(uint deviceHandle, ushort sourceStartIndex, ushort numberOfItems, Setting[] settingItems, ref ushort numberOfItemsCopied)
        {
            return Native_TLMC_GetSettings(deviceHandle, sourceStartIndex, numberOfItems, settingItems, ref numberOfItemsCopied);
        }

        /// <summary>
        /// Same probe-then-fill sequence as TLMC_GetConnectedProductsSupported, with settingName
        /// passed to both calls so the probed size refers to the same setting.
        /// </summary>
        public ResultCode TLMC_GetSettingDiscreteValues(uint deviceHandle, string settingName, out string discreteValues)
        {
            uint inSize = 0;
            // Probe with a null buffer; its result code is discarded and only the fill call's code
            // is returned.
            Native_TLMC_GetSettingDiscreteValues(deviceHandle, settingName, null, 0, ref inSize);
            // One spare zero byte beyond the reported length; a reported 5 gives a 6-byte buffer.
            inSize++;
            byte[] buffer = new byte[inSize];
            // Empty until decoding succeeds, so every failure path leaves the out parameter as an
            // empty string.
            discreteValues = string.Empty;
            ResultCode result = Native_TLMC_GetSettingDiscreteValues(deviceHandle, settingName, buffer, inSize, ref inSize);
            if (result == ResultCode.Success)
            {
                discreteValues = _stringUtilities.GetFromCString(buffer);
            }
            return result;
        }

        /// <summary>
        /// requiredFormat and includeReadOnlyItems go unchanged to both the probe and the fill
        /// call. If they differed between the two calls, the probed size would not describe the
        /// text being filled.
        /// </summary>
        public ResultCode TLMC_GetSettingsAsString(uint deviceHandle, out string settings, byte requiredFormat, byte includeReadOnlyItems)
        {
            uint inSize = 0;
            Native_TLMC_GetSettingsAsString(deviceHandle, null, 0, ref inSize, requiredFormat, includeReadOnlyItems);
            // Same one-byte margin as the other buffer queries.
            inSize++;
            byte[] buffer = new byte[inSize];
            settings = string.Empty;
            // inSize carries the buffer length in and the reported length out through the same
            // ref.
            ResultCode result = Native_TLMC_GetSettingsAsString(deviceHandle, buffer, inSize, ref inSize, requiredFormat, includeReadOnlyItems);
            if (result == ResultCode.Success)
            {
                // Decoded only on Success; otherwise settings stays empty and the code is
                // returned.
                settings = _stringUtilities.GetFromCString(buffer);
            }
            return result;
        }

        /// <summary>
        /// The inverse of TLMC_GetSettingsAsString: the whole settings text goes to the native side
        /// as one marshaled string.
        /// </summary>
        public ResultCode TLMC_SetSettingsFromString(uint deviceHandle, string settings)
        {
            return Native_TLMC_SetSettingsFromString(deviceHandle, settings);
        }

        /// <summary>
        /// Unlike the other methods, this one returns a plain char and signals failure only by
        /// throwing XASystemException.
        /// </summary>
        public char TLMC_GetSettingDisplayNamePathSeparator()
        {
            // The native entry returns one raw byte, which is placed in a one-byte array so the
            // same decoder as the buffer queries can be used.
            byte[] separatorBytes = new byte[1];

            try
            {
                // No handle is involved, so the separator does not depend on any opened device.
                separatorBytes[0] = Native_TLMC_GetSettingDisplayNamePathSeparator();

                string actualString = _stringUtilities.GetFromCString(separatorBytes);
                // If decoding yields an empty string, indexing [0] throws, and the catch below
                // turns that into an XASystemException as well.
                return actualString.ToCharArray()[0];
            }
            catch (Exception)
            {
                // Any exception, including a failure to find or bind the native entry point, is
                // replaced by this one; the original is not attached as an inner exception.
                throw new XASystemException("Could not retrieve the settings display name path separator.");
            }
        }

        #endregion

        #region INativeStepperStatus Members

        /// <summary>
        /// Stepper status is filled in place and the read takes a wait limit.
        /// </summary>
        public ResultCode TLMC_GetStepperStatus(uint deviceHandle, ref StepperStatus stepperStatus, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetStepperStatus(deviceHandle, ref stepperStatus, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeAdcInputs Members

        /// <summary>
        /// ADC readings arrive together as one AdcInputs struct per call.
        /// </summary>
        public ResultCode TLMC_GetAdcInputs(uint deviceHandle, ref AdcInputs adcInputs, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetAdcInputs(deviceHandle, ref adcInputs, maxWaitInMilliseconds);
        }
        #endregion

        #region INativeKcubeMmiLockState Members

        /// <summary>
        /// The lock state is read through a ref and written by value, with no wait limit on the
        /// write.
        /// </summary>
        public ResultCode TLMC_GetKcubeMmiLockState(uint deviceHandle, ref KcubeMmiLockState mmiLockState, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetKcubeMmiLockState(deviceHandle, ref mmiLockState, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetKcubeMmiLockState(uint deviceHandle, KcubeMmiLockState mmiLockState)
        {
            return Native_TLMC_SetKcubeMmiLockState(deviceHandle, mmiLockState);
        }
        #endregion

        #region INativeEncoderCounter Members

        /// <summary>
        /// The encoder counter is a signed 32-bit int, the same width as the position counter.
        /// </summary>
        public ResultCode TLMC_GetEncoderCounter(uint deviceHandle, ref int encoderCounter, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetEncoderCounter(deviceHandle, ref encoderCounter, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetEncoderCounter(uint deviceHandle, int newEncoderCounter)
        {
            return Native_TLMC_SetEncoderCounter(deviceHandle, newEncoderCounter);
        }
        #endregion

        #region INativeBowIndex Members

        /// <summary>
        /// The bow index is a ushort in both directions.
        /// </summary>
        public ResultCode TLMC_GetBowIndex(uint deviceHandle, ref ushort bowIndex, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetBowIndex(deviceHandle, ref bowIndex, maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetBowIndex(uint deviceHandle, ushort newBowIndex)
        {
            return Native_TLMC_SetBowIndex(deviceHandle, newBowIndex);
        }
        #endregion

        #region INativeStepperTriggerParams Members

        /// <summary>
        /// These stepper trigger calls carry a ushort, not the TriggerParamsForStepper struct used
        /// by the typed pair above.
        /// </summary>
        public ResultCode TLMC_GetStepperTriggerParams(uint deviceHandle, ref ushort stepperTriggerParams, long maxWaitInMilliseconds)
        {
            return Native_TLMC_GetStepperTriggerParams(deviceHandle,ref stepperTriggerParams,maxWaitInMilliseconds);
        }

        public ResultCode TLMC_SetStepperTriggerParams(uint deviceHandle, ushort stepperTriggerParams)
        {
            return Native_TLMC_SetStepperTriggerParams(deviceHandle, stepperTriggerParams);
        }
        #endregion
        #endregion

        #region Implementation of INativeFunctions

        /// <summary>
        /// Routed through the private helper below because the native import takes a raw pointer,
        /// which needs an unsafe fixed block.
        /// </summary>
        public ResultCode TLMC_WritePacket(uint deviceHandle, byte[] buffer)
        {
            return Internal_TLMC_WritePacket(deviceHandle, buffer);
        }

        /// <summary>
        /// Creating and removing a simulation both take only a description string and no device
        /// handle.
        /// </summary>
        public ResultCode TLMC_CreateSimulation(string description)
        {
            return Native_TLMC_CreateSimulation(description);
        }

        public ResultCode TLMC_RemoveSimulation(string description)
        {
            return Native_TLMC_RemoveSimulation(description);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Marked unsafe because the native import takes a byte pointer.
        /// </summary>
        private unsafe ResultCode Internal_TLMC_WritePacket(uint deviceHandle, byte[] buffer)
        {
            ResultCode result;

            // fixed pins the array so the garbage collector cannot move it while native code reads
            // through p. For an empty array p is null, and for a null array buffer.Length below
            // throws before the native call is made.
            fixed (byte* p = buffer)
            {
                // The length is cast to uint and passed as the byte count; a 6-byte packet passes
                // count 6.
                result = Native_TLMC_WritePacket(deviceHandle, p, (uint)buffer.Length);
            }

            return result;
        }

        #endregion

    }
}

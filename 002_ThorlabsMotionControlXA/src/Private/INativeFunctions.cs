/*
 * Declares the managed view of the native motion-control library. Each TLMC_ member declared here
 * returns a ResultCode, and results come back through ref or out parameters. Device-scoped calls
 * take the UInt32 handle that TLMC_Open writes through its ref parameter, so TLMC_Open has to
 * succeed before any of them can be addressed. Many reads also take an Int64 wait limit in
 * milliseconds. Struct-shaped parameter groups are not given named members; they are reached
 * through the inherited INativeStructGetterSetter<T> Get and Set pairs, one per listed struct
 * type. The interface is IDisposable, so whoever holds it controls the native lifetime.
 */
using System;
using System.Text;


namespace Thorlabs.MotionControl.XA.Private
{
    using Thorlabs.MotionControl.XA.Private.Structs;
    using Thorlabs.MotionControl.XA.Private.Piezo.Structs;
    using PositionControlMode = Thorlabs.MotionControl.XA.Piezo.PositionControlMode;
    /// <summary>
    /// Interface exposing the Native functions.
    /// </summary>
    interface INativeFunctions : IDisposable,
                                 INativeDeviceBase,
                                 INativeGetSettingDisplayNamePathSeparator,
                                 INativeStructGetterSetter<ButtonParams>,
                                 INativeStructGetterSetter<ConnectedProductInfo>,
                                 INativeStructGetterSetter<DcPidParams>,
                                 INativeStructGetterSetter<GeneralMoveParams>,
                                 INativeStructGetterSetter<HomeParams>,
                                 INativeStructGetterSetter<JogParams>,
                                 INativeStructGetterSetter<JoystickParams>,
                                 INativeStructGetterSetter<KpcIoSettingsParams>,
                                 INativeStructGetterSetter<IoTriggerParams>,
                                 INativeStructGetterSetter<KcubeMmiParams>,
                                 INativeStructGetterSetter<KpcMmiParams>,
                                 INativeStructGetterSetter<KcubePositionTriggerParams>,
                                 INativeStructGetterSetter<KcubeIoTriggerParams>,
                                 INativeStructGetterSetter<KpcIoTriggerParams>,
                                 INativeStructGetterSetter<StepperLoopParams>,
                                 INativeStructGetterSetter<LcdDisplayParams>,
                                 INativeStructGetterSetter<LcdMoveParams>,
                                 INativeStructGetterSetter<MoveAbsoluteParams>,
                                 INativeStructGetterSetter<MoveRelativeParams>,
                                 INativeStructGetterSetter<MotorOutputParams>,
                                 INativeStructGetterSetter<PowerParams>,
                                 INativeStructGetterSetter<OutputVoltageControlSourceParams>,
                                 INativeStructGetterSetter<Piezo.Structs.PositionLoopParams>,
                                 INativeStructGetterSetter<SlewRateParams>,
                                 INativeStructGetterSetter<PotentiometerParams>,
                                 INativeStructGetterSetter<ProfileModeParams>,
                                 INativeStructGetterSetter<StageAxisParams>,
                                 INativeStructGetterSetter<TrackSettleParams>,
                                 INativeStructGetterSetter<TriggerParamsForDcBrushless>,
                                 INativeStructGetterSetter<TriggerParamsForStepper>,
                                 INativeStructGetterSetter<VelocityParams>

    {
        #region TLMC_ functions

        #region Startup and Shutdown

        // Takes one settings string and no handle; ISystemManager exposes this as Startup(String)
        // and also as a parameterless Startup.
        ResultCode TLMC_Startup(string settings);

        // Takes no handle, so it acts on the library as a whole rather than on one device.
        ResultCode TLMC_Shutdown();

        // Library-wide like TLMC_Startup: the message is passed without any device handle.
        ResultCode TLMC_AddUserMessageToLog(string logMessage);

        #endregion

        #region Device Control

        // Takes the handle that TLMC_Open wrote; unlike most calls here, it passes no wait limit.
        ResultCode TLMC_Disconnect(UInt32 deviceHandle);

        // Both flash-programming calls take only the handle, so the yes-or-no answer is carried by
        // which member is called, not by an argument.
        ResultCode TLMC_SendNoFlashProgramming(UInt32 deviceHandle);

        ResultCode TLMC_SendYesFlashProgramming(UInt32 deviceHandle);

        ResultCode TLMC_LoadParams(UInt32 deviceHandle);

        // Writes nothing back; the status data itself is returned by the status getters further
        // down.
        ResultCode TLMC_RequestStatus(UInt32 deviceHandle, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_RestoreFactoryDefaults(UInt32 deviceHandle);

        // Fills the caller's AdcInputs struct in place through the ref parameter, waiting at most
        // the given number of milliseconds.
        ResultCode TLMC_GetAdcInputs(UInt32 deviceHandle, ref AdcInputs adcInputs, Int64 maxWaitInMilliseconds);

        #endregion

        #region Device List

        // Gives the entry count that is used to size the DeviceInfo array passed to
        // TLMC_GetDeviceListItems.
        ResultCode TLMC_GetDeviceListItemCount(ref UInt16 count);

        // Copies a range starting at sourceStartIndex into the caller's array and reports the
        // number written through numberOfItemsCopied. Because the indices and counts are UInt16,
        // one call can address at most 65535 entries.
        ResultCode TLMC_GetDeviceListItems(UInt16 sourceStartIndex, UInt16 numberOfItemsToCopy, DeviceInfo[] destinationBuffer, ref UInt16 numberOfItemsCopied);

        #endregion

        #region Device Information

        // The device id, the transport string and OperatingModes are the same three inputs that
        // ISystemManager's OpenDevice and TryOpenDevice take; the resulting handle is written
        // through deviceHandle.
        ResultCode TLMC_Open(string device, string transport, OperatingModes operatingModes, ref UInt32 deviceHandle);

        ResultCode TLMC_GetDeviceInfo(UInt32 deviceHandle, ref DeviceInfo deviceInfo);

        // Fills the device's firmware version and the required version in one call, so a caller
        // can compare them; ResultCode also has an InsufficientFirmware member.
        ResultCode TLMC_GetFirmwareVersionInfo(UInt32 deviceHandle, ref FirmwareVersion deviceFirmwareVersion, ref FirmwareVersion requiredFirmwareVersion);

        ResultCode TLMC_GetRichResponse(UInt32 deviceHandle, ref RichResponse richResponse);

        // Reads a single status item by its id, whereas TLMC_GetStatusItems reads a range by
        // index.
        ResultCode TLMC_GetStatusItem(UInt32 deviceHandle, UInt16 statusItemId, ref StatusItem statusItem);

        // Same count-then-range pattern as the device list: read the count first, then size the
        // StatusItem array for TLMC_GetStatusItems.
        ResultCode TLMC_GetStatusItemCount(UInt32 deviceHandle, ref UInt16 count);

        ResultCode TLMC_GetStatusItems(UInt32 deviceHandle, UInt16 startIndex, UInt16 numberOfItems, StatusItem[] destinationBuffer, ref UInt16 numberOfItemsCopied);

        // Reuses the OperatingModes enum that TLMC_Open accepts.
        ResultCode TLMC_SetStatusMode(UInt32 deviceHandle, OperatingModes mode);

        // The mode is passed as a raw Byte, not as an enum, so the value is not type-checked on
        // this side.
        ResultCode TLMC_SetEndOfMoveMessagesMode(UInt32 deviceHandle, Byte mode);
        #endregion

        #region Unit Conversion

        // Converts a raw Int64 device value for the quantity selected by measure into a double,
        // and also reports the unit that the double is expressed in.
        ResultCode TLMC_ConvertFromDeviceToPhysical(UInt32 deviceHandle, UInt16 measure, Int64 deviceValue, ref double physicalValue, ref UInt16 converterUnit);

        // The reverse direction: the caller names the unit of physicalValue, and the Int64 device
        // value is written back.
        ResultCode TLMC_ConvertFromPhysicalToDevice(UInt32 deviceHandle, UInt16 measure, UInt16 converterUnit, double physicalValue, ref Int64 deviceValue);

        // Gives the unit to pass as converterUnit to TLMC_ConvertFromPhysicalToDevice for that
        // measure.
        ResultCode TLMC_GetPreferredPhysicalUnit(UInt32 deviceHandle, UInt16 measure, ref UInt16 converterUnit);

        #endregion

        #region High Level Generic Motor Settings

        ResultCode TLMC_ActivateCalibration(UInt32 deviceHandle);

        ResultCode TLMC_DeactivateCalibration(UInt32 deviceHandle);

        // The calibration state comes back as a single Byte rather than as an enum.
        ResultCode TLMC_GetCalibrationState(UInt32 deviceHandle, ref Byte state);

        #endregion

        #region Hardware Information
        ResultCode TLMC_GetHardwareInfo(UInt32 deviceHandle, ref HardwareInfo hardwareInfo, Int64 maxWaitInMilliseconds);

        #endregion

        #region Native Function Event Callback Handling

        // Each Register call takes a raw function pointer. The managed delegate behind that
        // pointer (LoggingHandler, NotificationHandler or PacketHandler, all StdCall) must stay
        // referenced while it is registered, or the garbage collector can reclaim it. userData is
        // handed back unchanged as the callback's last argument.
        ResultCode TLMC_RegisterDeviceListChangeHandler(IntPtr handler, UIntPtr userData);

        // Identifies the registration only by the same pointer that was registered; no userData is
        // passed.
        ResultCode TLMC_UnregisterDeviceListChangeHandler(IntPtr handler);

        // filter is a UInt32 with the same width as the LogCategoryFilters flags; for example User
        // | Communication gives 0x1 | 0x4 = 0x5, and All gives 0xffffffff.
        ResultCode TLMC_RegisterLoggingHandler(IntPtr handler, UInt16 level, UInt32 filter, UIntPtr userData);

        ResultCode TLMC_UnregisterLoggingHandler(IntPtr handler);

        // Notification and packet handlers are registered per device handle, unlike the
        // device-list and logging handlers.
        ResultCode TLMC_RegisterNotificationHandler(UInt32 deviceHandle, IntPtr handler, UIntPtr userData);

        ResultCode TLMC_UnregisterNotificationHandler(UInt32 deviceHandle, IntPtr handler);

        // The PacketHandler callback receives a byte array whose length the marshaller takes from
        // the bufferLength argument (SizeParamIndex = 1).
        ResultCode TLMC_RegisterPacketHandler(UInt32 deviceHandle, IntPtr handler, UIntPtr userData);

        ResultCode TLMC_UnregisterPacketHandler(UInt32 deviceHandle, IntPtr handler);

        #endregion

        #region Low-level Communication

        // No length argument is passed; the array supplies the packet length.
        ResultCode TLMC_WritePacket(UInt32 deviceHandle, Byte[] buffer);

        #endregion

        #region Low-level generic (G1) communications protocol

        // A simulation is named by a description string, and TLMC_RemoveSimulation takes the same
        // kind of string.
        ResultCode TLMC_CreateSimulation(string description);

        ResultCode TLMC_RemoveSimulation(string description);

        #endregion

        #region Generic Setting Functions

        // Looks a setting up by name and fills a Setting struct, waiting up to the given limit.
        ResultCode TLMC_GetSetting(UInt32 deviceHandle, string settingName, ref Setting setting, Int64 maxWaitInMilliseconds);

        // The new value travels as a Value struct by reference; ValueType lists its possible kinds
        // as Int64, Bool and String.
        ResultCode TLMC_SetSetting(UInt32 deviceHandle, string settingName, ref Value newValue);

        ResultCode TLMC_GetSettingCount(UInt32 deviceHandle, ref UInt16 count);

        // Reads a range of settings into the caller's Setting array, using the count from
        // TLMC_GetSettingCount.
        ResultCode TLMC_GetSettings(UInt32 deviceHandle, UInt16 sourceStartIndex, UInt16 numberOfItems, Setting[] settingItems, ref UInt16 numberOfItemsCopied);

        // Returns all of the allowed values together in one out string.
        ResultCode TLMC_GetSettingDiscreteValues(UInt32 deviceHandle, string settingName, out string discreteValues);

        // Both the format selector and includeReadOnlyItems are passed as Bytes; there is no
        // managed bool here.
        ResultCode TLMC_GetSettingsAsString(UInt32 deviceHandle, out string settings, Byte requiredFormat, Byte includeReadOnlyItems);

        ResultCode TLMC_SetSettingsFromString(UInt32 deviceHandle, string settings);

        #endregion

        #region Kcube Specific

        // Selects one product by name; TLMC_GetConnectedProductsSupported returns the supported
        // names together as one string.
        ResultCode TLMC_SetConnectedProduct(UInt32 deviceHandle, string productName);

        ResultCode TLMC_GetConnectedProductsSupported(UInt32 deviceHandle, out string productList);

        #endregion

        #region General Motor

        // The actuator type is a raw UInt16.
        ResultCode TLMC_SetActuatorType(UInt32 deviceHandle, UInt16 actuatorType);

        #endregion

        #region High Level Generic Settings

        // The monitor being addressed is chosen by number; the Set counterpart takes no wait
        // limit.
        ResultCode TLMC_GetAnalogMonitorConfigurationParams(UInt32 deviceHandle, UInt16 monitortNumber, ref AnalogMonitorConfigurationParams parameters,
                              Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetAnalogMonitorConfigurationParams(UInt32 deviceHandle, UInt16 monitorNumber, ref AnalogMonitorConfigurationParams parameters);

        // Aux IO modes are per port number, while TLMC_GetAuxIoSoftwareStates and
        // TLMC_SetAuxIoSoftwareStates move a single UInt16 covering every port.
        ResultCode TLMC_GetAuxIoPortMode(UInt32 deviceHandle, UInt16 portNumber, ref UInt16 portMode, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetAuxIoPortMode(UInt32 deviceHandle, UInt16 portNumber, UInt16 portMode);

        ResultCode TLMC_GetAuxIoSoftwareStates(UInt32 deviceHandle, ref UInt16 softwareStates, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetAuxIoSoftwareStates(UInt32 deviceHandle, UInt16 softwareStates);

        // Current-loop parameters are stored per scenario; get and set have to use the same
        // scenario value to address the same set.
        ResultCode TLMC_GetCurrentLoopParams(UInt32 deviceHandle, UInt16 scenario, ref CurrentLoopParams currentLoopParams, Int64 maxWaitInMilliseconds);
        ResultCode TLMC_SetCurrentLoopParams(UInt32 deviceHandle, UInt16 scenario, ref CurrentLoopParams currentLoopParams);

        // Digital inputs are read as a UInt32 while outputs use a Byte, so the two are not
        // interchangeable.
        ResultCode TLMC_GetDigitalInputStates(UInt32 deviceHandle, ref UInt32 states, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_GetDigitalOutputStates(UInt32 deviceHandle, ref Byte states, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetDigitalOutputStates(UInt32 deviceHandle, Byte newStates);

        ResultCode TLMC_GetEnableState(UInt32 deviceHandle, ref EnableState channelEnableState, Int64 maxWaitInMilliseconds);

        // Unlike most setters, this one takes a wait limit.
        ResultCode TLMC_SetEnableState(UInt32 deviceHandle, EnableState channelEnableState, Int64 maxWaitInMilliseconds);

        // Gives the number of ports that TLMC_GetIoConfigurationParams and
        // TLMC_SetIoConfigurationParams can address through portNumber.
        ResultCode TLMC_GetIoConfigurationNumberOfPortsSupported(UInt32 deviceHandle, ref Byte numberOfPorts);

        ResultCode TLMC_GetIoConfigurationParams(UInt32 deviceHandle, UInt16 portNumber, ref IoConfigurationParams parameters, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetIoConfigurationParams(UInt32 deviceHandle, UInt16 portNumber, ref IoConfigurationParams parameters);

        ResultCode TLMC_GetIoPositionTriggerEnableState(UInt32 deviceHandle, ref IoPositionTriggerEnableState ioPositionTriggerEnableState, Int64 maxWaitInMilliseconds);

        // Like TLMC_SetEnableState, this setter also takes a wait limit.
        ResultCode TLMC_SetIoPositionTriggerEnableState(UInt32 deviceHandle, IoPositionTriggerEnableState ioPositionTriggerEnableState, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_GetLimitSwitchParams(UInt32 deviceHandle, ref LimitSwitchParams limitSwitchParams, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetLimitSwitchParams(UInt32 deviceHandle, ref LimitSwitchParams limitSwitchParams);
        #endregion

        #region KPZ

        // Returns both MaxOutputVoltage and VoltageLimit, but TLMC_PZ_SetMaxOutputVoltage sends
        // only the first, so VoltageLimit cannot be written from here.
        ResultCode TLMC_PZ_GetMaxOutputVoltageParams(UInt32 deviceHandle, ref MaxOutputVoltageParams parameters, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetMaxOutputVoltage(UInt32 deviceHandle, UInt16 newMaxOutputVoltage);

        ResultCode TLMC_PZ_GetMaxTravel(UInt32 deviceHandle, ref UInt16 maxTravel, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetMaxTravel(UInt32 deviceHandle, UInt16 newMaxTravel);

        // The output voltage is a signed short, so negative values are representable, whereas the
        // maximum is a UInt16.
        ResultCode TLMC_PZ_GetOutputVoltage(UInt32 deviceHandle, ref short pOutputVoltage, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetOutputVoltage(UInt32 deviceHandle, short newOutputVoltage);

        // Sends one lookup-table entry per call, so a table of N samples takes N calls with Index
        // running from 0 upward.
        ResultCode TLMC_PZ_SetOutputWaveformLookupTableSample(UInt32 deviceHandle, ref OutputWaveformLookupTableSample newOutputWaveformLookupTableSample);

        // The waveform parameters are set here, and the waveform is then run and halted with
        // TLMC_PZ_StartOutputWaveform and TLMC_PZ_StopOutputWaveform.
        ResultCode TLMC_PZ_GetOutputWaveformParams(UInt32 deviceHandle, ref OutputWaveformParams parameters, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetOutputWaveformParams(UInt32 deviceHandle, ref OutputWaveformParams parameters);

        ResultCode TLMC_PZ_StartOutputWaveform(UInt32 deviceHandle);

        ResultCode TLMC_PZ_StopOutputWaveform(UInt32 deviceHandle);

        // The PiezoStatus struct includes StatusBits; TLMC_PZ_GetStatusBits returns that word on
        // its own.
        ResultCode TLMC_PZ_GetStatus(UInt32 deviceHandle, ref PiezoStatus status, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_GetStatusBits(UInt32 deviceHandle, ref UInt32 piezoStatusBits, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_GetPosition(UInt32 deviceHandle, ref short Position, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetPosition(UInt32 deviceHandle, short newPosition);

        // PositionControlMode is an alias, declared at the top of the file, for the public Piezo
        // enum, so values pass straight through without any cast.
        ResultCode TLMC_PZ_GetPositionControlMode(UInt32 deviceHandle, ref PositionControlMode positionControlMode, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_PZ_SetPositionControlMode(UInt32 deviceHandle, PositionControlMode newPositionControlMode, Int64 maxWaitInMilliseconds);

        // Zeroing takes a wait limit, so the call can block until the device answers or the limit
        // runs out.
        ResultCode TLMC_PZ_SetZero(UInt32 deviceHandle, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_GetPositionCounter(UInt32 deviceHandle, ref Int32 pPositionCounter, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetPositionCounter(UInt32 deviceHandle, Int32 newPositionCounter);


        // Both struct namespaces are imported and each declares a PositionLoopParams. This member
        // uses the Structs version, indexed by scenario, while the Piezo.Structs version is
        // reached through the generic Get and Set pair.
        ResultCode TLMC_GetPositionLoopParams(UInt32 deviceHandle, UInt16 scenario, ref Structs.PositionLoopParams PositionLoopParams, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetPositionLoopParams(UInt32 deviceHandle, UInt16 scenario, ref Structs.PositionLoopParams PositionLoopParams);

        // The occupied state of each bay is queried by bay number and returned as a UInt16.
        ResultCode TLMC_GetRackBayOccupiedState(UInt32 deviceHandle, UInt16 bayNumber, ref UInt16 state, Int64 maxWaitInMilliseconds);

        // TLMC_GetUniversalStatus fills a UniversalStatus struct, whereas
        // TLMC_GetUniversalStatusBits returns only the UInt32 bit word.
        ResultCode TLMC_GetUniversalStatus(UInt32 deviceHandle, ref UniversalStatus universalStatus, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_GetUniversalStatusBits(UInt32 deviceHandle, ref UInt32 universalStatusBits, Int64 maxWaitInMilliseconds);
        #endregion

        #region Motor and Stepper

        // Homing is given a wait limit, so the call can block.
        ResultCode TLMC_Home(UInt32 deviceHandle, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_Identify(UInt32 deviceHandle);

        // Takes a channel Byte, unlike TLMC_Identify, which addresses the device by its handle
        // alone.
        ResultCode TLMC_RackIdentify(UInt32 deviceHandle, Byte channel);

        ResultCode TLMC_Move(UInt32 deviceHandle, MoveMode moveType, int param, Int64 maxWaitInMilliseconds);

        // Persists the parameter group selected by a UInt16 id.
        ResultCode TLMC_PersistParams(UInt32 deviceHandle, UInt16 parameterGroupId);

        // The stop mode is a raw Byte, and the call waits up to the given limit.
        ResultCode TLMC_Stop(UInt32 deviceHandle, Byte mode, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_GetStepperStatus(UInt32 deviceHandle, ref StepperStatus stepperStatus, Int64 maxWaitInMilliseconds);

        // The KcubeMmiLockState setter takes the enum by value and does not wait.
        ResultCode TLMC_GetKcubeMmiLockState(UInt32 deviceHandle, ref KcubeMmiLockState mmiLockState, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetKcubeMmiLockState(UInt32 deviceHandle, KcubeMmiLockState mmiLockState);

        #endregion

        #region Encoder Operations

        // The encoder counter is a signed Int32, the same width as the position counter above.
        ResultCode TLMC_GetEncoderCounter(UInt32 deviceHandle, ref Int32 encoderCounter, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetEncoderCounter(UInt32 deviceHandle, Int32 newEncoderCounter);

        #endregion

        #region Stepper Control

        // The bow index is read and written as a plain UInt16.
        ResultCode TLMC_GetBowIndex(UInt32 deviceHandle, ref UInt16 bowIndex, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetBowIndex(UInt32 deviceHandle, UInt16 newBowIndex);

        #endregion

        #region Trigger (Stepper) setup functions

        // Stepper trigger settings travel as a single UInt16, not as a struct.
        ResultCode TLMC_GetStepperTriggerParams(UInt32 deviceHandle, ref UInt16 stepperTriggerParams, Int64 maxWaitInMilliseconds);

        ResultCode TLMC_SetStepperTriggerParams(UInt32 deviceHandle, UInt16 stepperTriggerParams);

        #endregion

        #endregion
    }
}

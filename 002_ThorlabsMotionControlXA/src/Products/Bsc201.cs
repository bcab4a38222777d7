using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// An instance of a device object.
    /// Provides access to all device features and data related to that device instance.
    /// </summary>
    public sealed class Bsc201 : Device, IAdcInputs, IBowIndex, IConnectedProduct, IDigitalOutputStates, IDisconnect, IEnableState, IEncoderCounter, IFirmwareVersionInfo, IGeneralMoveParams, IHardwareInfo, IHome, IHomeParams, IIdentify, IJogParams, IStepperLoopParams, IJoystickParams, ILimitSwitchParamsGetter, ILimitSwitchParamsSetter, ILoadParams, IMove, IMoveAbsoluteParams, IMoveRelativeParams, INoFlashProgramming, INotificationRaised, IPacketReceived, IPacketWriter, IPersistParams, IPositionCounter, IPowerParams, ISettingsProvider, IRichResponse, IStatusItems, IStatusMode, IStatusRequest, IStop, IUnitConverter, IStepperStatus, IUniversalStatusBits, IVelocityParams, IYesFlashProgramming
    {
        /// <summary>
        /// All device calls below go through this feature group; it is set once in the constructor
        /// and never replaced, so each member reaches the same per-model feature objects for the
        /// life of the instance.
        /// </summary>
        readonly IBsc201FeatureGroup _bsc201FeatureGroup;

        /// <summary>
        /// Internal so that only the library builds this object; callers obtain it already
        /// connected, with the handle, device info and feature group supplied together.
        /// </summary>
        internal Bsc201(uint deviceHandle, DeviceInfo deviceInfo, IBsc201FeatureGroup bsc201FeatureGroup, INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // A null feature group is rejected here, before any member can run, so no later call
            // needs its own null check on the group.
            if (bsc201FeatureGroup == null)
            {
                // The error carries the device id from the error utilities so the failure can be
                // traced to this controller; the base constructor has already run by this point.
                throw new XADeviceException(errorUtilities.DeviceId, $"Object  {nameof(bsc201FeatureGroup)} cannot be null.");
            }

            // Stored only after the null check passes, which keeps the field non-null for every
            // call that follows.
            _bsc201FeatureGroup = bsc201FeatureGroup;
        }

        /// <summary>
        /// Gets an initialized <see cref="ISettings"/> object
        /// </summary>
        public ISettings Settings => _bsc201FeatureGroup.SettingsFeature;

        /// <summary>
        /// Writes a number of bytes to the device.
        /// </summary>
        /// <param name="buffer">The bytes to write.</param>
        public void WriteBytes(byte[] buffer)
        {
            // The buffer reaches the device as given; no packet framing or length check is added
            // at this level.
            _bsc201FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>
        /// Requests Analog to Digital Converter (ADC) inputs from device, returns <see cref="Thorlabs.MotionControl.XA.DeviceFeatures.AdcInputs"/>.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        public AdcInputs GetAdcInputs(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.AdcInputsFeature.GetAdcInputs(waitTimeout);
        }

        /// <summary>
        /// Performs the homing sequence using the current homing parameters.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for completion of the function.</param>
        public void Home(TimeSpan waitTimeout)
        {
            // Unlike Move, this call takes a timeout for completion of the homing sequence, so it
            // can block for up to that long.
            _bsc201FeatureGroup.HomeFeature.Home(waitTimeout);
        }

        /// <summary>
        /// This function causes the motor controller 'front panel 'to flash - to identify it.
        /// </summary>
        public void Identify()
        {
            _bsc201FeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>
        /// Performs a directional move of the specified type.
        /// Note: This function will not wait until the move is complete to return.
        ///       Use <see cref="RequestStatus"/> to check for move completion.
        /// </summary>
        /// <param name="moveType">The type of move.</param>
        /// <param name="parameter">Required variables for the type of move specified.
        /// &#160;&#160;Forward - Use 1 for a forward move, 2 for a reverse move.
        /// &#160;&#160;Step - Pass the required value/relative step.
        /// &#160;&#160;AbsPosition - Pass the required value/absolute position.
        /// &#160;&#160;Jog - Use 1 for a jog forward, 2 for a jog reverse.
        /// &#160;&#160;Vel - Pass the required value/velocity. Use 1 for a forward move, 2 for a reverse move.
        /// </param>
        /// <param name="waitTimeout">The wait timeout period for the move request.</param>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            // The meaning of the parameter depends on the move type: a direction code of 1 or 2
            // for Forward and Jog, a step or position for Step and AbsPosition. Returning does not
            // mean the move is done; poll status to find out.
            _bsc201FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }

        /// <summary>
        /// Returns the <see cref="ConnectedProductInfo"/>.
        /// After connecting the motor controller loads the associated axis information for that stage/actuator.
        /// </summary>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _bsc201FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        /// <summary>
        /// Sets the connected product.
        /// This method loads a stage (if suitable) and any other product specific settings.
        /// </summary>
        /// <param name="productInfo">The <see cref="ConnectedProductInfo"/> to set.</param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            // Setting the connected product can reload stage settings, so scaling and parameters
            // read before this call may no longer apply afterwards.
            _bsc201FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Gets the digital output states.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="DigitalOutputStates"/>.</returns>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// Sets the digital output states.
        /// </summary>
        /// <param name="digitalOutputStates">The <see cref="DigitalOutputStates"/> to set.</param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bsc201FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>
        /// Disconnects this instance from the device,
        /// making the device available for use by other applications.
        /// </summary>
        public void Disconnect()
        {
            _bsc201FeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>
        /// Gets the enable state.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>
        /// The <see cref="EnableState"/>.
        /// </returns>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// Sends the no flash programming packet to the device.
        /// </summary>
        public void SendNoFlashProgramming()
        {
            _bsc201FeatureGroup.NoFlashProgrammingFeature.SendNoFlashProgramming();
        }

        /// <summary>
        /// Sends the yes flash programming packet to the device.
        /// </summary>
        public void SendYesFlashProgramming()
        {
            _bsc201FeatureGroup.YesFlashProgrammingFeature.SendYesFlashProgramming();
        }

        /// <summary>
        /// Sets the enable state.
        /// </summary>
        /// <param name="state">The <see cref="EnableState"/> to set.</param>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        public void SetEnableState(EnableState state, TimeSpan waitTimeout)
        {
            // The timeout covers only the wait for the device's reply, not any motion.
            _bsc201FeatureGroup.EnableStateFeature.SetEnableState(state, waitTimeout);
        }

        /// <summary>
        /// Gets the general move parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="GeneralMoveParams"/>.</returns>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        /// <summary>
        /// Sets the general move parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="GeneralMoveParams"/> to set.</param>
        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            // Setters for parameter groups take no timeout here, unlike their getters, so they do
            // not wait for the device to confirm.
            _bsc201FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        /// <returns>The <see cref="FirmwareVersionInfo"/>.</returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bsc201FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>
        /// Returns the hardware information from the device.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        /// <returns>
        /// A <see cref="HardwareInfo"/> object.
        /// </returns>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>
        /// Gets the home parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the home parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="HomeParams"/> to set.</param>
        public void SetHomeParams(HomeParams parameters)
        {
            _bsc201FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }

        /// <summary>
        /// Gets the jog parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="JogParams"/>.</returns>
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        /// <summary>
        /// Sets the jog parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="JogParams"/> to set.</param>
        public void SetJogParams(JogParams parameters)
        {
            _bsc201FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }

        /// <summary>
        /// Gets the stepper loop parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="StepperLoopParams"/>.</returns>
        public StepperLoopParams GetStepperLoopParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.StepperLoopParamsFeature.GetStepperLoopParams(waitTimeout);
        }

        /// <summary>
        /// Sets the stepper loop parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="StepperLoopParams"/> to set.</param>
        public void SetStepperLoopParams(StepperLoopParams parameters)
        {
            _bsc201FeatureGroup.StepperLoopParamsFeature.SetStepperLoopParams(parameters);
        }

        /// <summary>
        /// Gets the joystick parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="JoystickParams"/>.</returns>
        public JoystickParams GetJoystickParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.JoystickParamsFeature.GetJoystickParams(waitTimeout);
        }

        /// <summary>
        /// Sets the joystick parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="JoystickParams"/> to set.</param>
        public void SetJoystickParams(JoystickParams parameters)
        {
            _bsc201FeatureGroup.JoystickParamsFeature.SetJoystickParams(parameters);
        }

        /// <summary>
        /// Gets the limit switch parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }

        /// <summary>
        /// Sets the limit switch parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="LimitSwitchParams"/> to set.</param>
        public void SetLimitSwitchParams(LimitSwitchParams parameters)
        {
            // Limit switch reading and writing go through two separate features in the group, so
            // either can be backed differently per model.
            _bsc201FeatureGroup.LimitSwitchParamsSetterFeature.SetLimitSwitchParams(parameters);
        }

        /// <summary>
        /// Load any saved settings from the device.
        /// </summary>
        public void LoadParams()
        {
            // Loads the saved settings from the device; values read earlier can be out of date
            // after this call.
            _bsc201FeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Gets the move absolute parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="MoveAbsoluteParams"/>.</returns>
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        /// <summary>
        /// Sets the move absolute parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="MoveAbsoluteParams"/> to set.</param>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _bsc201FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }

        /// <summary>
        /// Gets the move relative parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        /// <returns>The <see cref="MoveRelativeParams"/>.</returns>
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the move relative parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="MoveRelativeParams"/> to set.</param>
        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _bsc201FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }

        /// <summary>
        /// Raised when the device reports a notification.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // The subscription is handed this device as sender; removal passes only the handler,
            // so unsubscribing must use the same delegate that was added.
            add { _bsc201FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            remove { _bsc201FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }

        /// <summary>
        /// Receive a packet from the device.
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers are attached straight to the feature's event, so the sender they see is the
            // one that feature supplies, not necessarily this device.
            add { _bsc201FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _bsc201FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }

        /// <summary>
        /// Persist settings to the device's non-volatile memory.
        /// Note that this only applies to devices that have non-volatile
        /// memory that can store persisted settings.
        /// </summary>
        /// <param name="parameterGroupId">Id of the setting group to persist.</param>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // Has effect only on hardware with non-volatile memory for the given group; the call
            // does not report which groups were stored.
            _bsc201FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>
        /// Gets the position counter from the device.
        /// It can be reset via the <see cref="SetPositionCounter"/> function.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// sets the position counter on the device.
        /// </summary>
        /// <param name="positionCounter">The position counter to set.</param>
        public void SetPositionCounter(int positionCounter)
        {
            // Resetting the counter changes the reference for later absolute moves and position
            // reads.
            _bsc201FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }

        /// <summary>
        /// Sets the connected product.
        /// This method loads a stage (if suitable) and any other product specific settings.
        /// </summary>
        /// <param name="productName">The product name to select (this value must be a value obtained from the device).</param>
        public void SetConnectedProduct(string productName)
        {
            // The name must be one returned by GetSupportedConnectedProducts, since it has to be a
            // value obtained from the device.
            _bsc201FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        /// <summary>
        /// Gets a list of the connected products that are supported by this device.
        /// </summary>
        /// <returns>A <see cref="IList{String}"/> of the connected products.</returns>
        public IList<string> GetSupportedConnectedProducts()
        {
            return _bsc201FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }

        /// <summary>
        /// Gets the rich response.
        /// </summary>
        public RichResponse GetRichResponse()
        {
            return _bsc201FeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>
        /// Returns the <see cref="StatusItem"/> associated with the given ID.
        /// Note: StatusItems can be re-categorized via <see cref="SetStatusMode"/>.
        /// </summary>
        /// <param name="statusItemId">The <see cref="StatusItemId"/>.</param>
        /// <returns>A <see cref="StatusItem"/>.</returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _bsc201FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>
        /// Returns the number of status items available for the attached stage.
        /// </summary>
        /// <returns>The number of available status item.</returns>
        public int GetStatusItemCount()
        {
            return _bsc201FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Gets the status items, within the range startIndex..(startIndex+numItems).
        /// </summary>
        /// <param name="startIndex">The starting index.</param>
        /// <param name="numberOfItems">The number of items.</param>
        /// <returns>A subset of status items</returns>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // Returns items from startIndex for numberOfItems entries; for example startIndex 2
            // and numberOfItems 3 asks for items 2, 3 and 4. Check GetStatusItemCount first to
            // stay in range.
            return _bsc201FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        /// <summary>
        /// Sets the status mode.
        /// </summary>
        /// <param name="mode">The Operating Modes <see cref="OperatingModes"/> structure.</param>
        public void SetStatusMode(OperatingModes mode)
        {
            // Changing the status mode can re-categorize the items returned by GetStatusItem and
            // GetStatusItems.
            _bsc201FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }

        /// <summary>
        /// Requests the status from the device.
        /// </summary>
        /// <param name="waitTimeout">The time to wait for a reply.</param>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            _bsc201FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>
        /// Stops a move in progress, stops at the current position.
        /// </summary>
        /// <param name="mode">The <see cref="StopMode"/>.</param>
        /// <param name="waitTimeout">The wait timeout period for the stop request.</param>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            // The stop mode decides how the motor halts; the timeout covers the stop request.
            _bsc201FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }

        /// <summary>
        /// From device unit to physical.
        /// </summary>
        /// <param name="scaleType">Type of the scaling.</param>
        /// <param name="deviceValue">The device value in raw device units to be converted to a physical value and unit.</param>
        /// <returns>
        /// A <see cref="UnitConversionResult" />.
        /// </returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            // The physical unit comes back in the result, so callers should read the unit rather
            // than assume one.
            return _bsc201FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// From physical to device unit.
        /// </summary>
        /// <param name="scaleType">Type of the scaling.</param>
        /// <param name="unit">The physical unit <see cref="Unit" />  to be converted to a device value.</param>
        /// <param name="physicalValue">The physical value <see cref="double" /> to be converted to a raw device value.</param>
        /// <returns>
        /// The raw device value.
        /// </returns>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // Pair with GetPreferredPhysicalUnit when choosing the unit, since conversion is per
            // scale type.
            return _bsc201FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Gets the preferred physical unit.
        /// </summary>
        /// <param name="scaleType">Type of the scaling.</param>
        /// <returns>
        /// The preferred physical unit.
        /// </returns>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _bsc201FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// Gets the stepper status.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout.</param>
        /// <returns>StepperStatus.</returns>
        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }

        /// <summary>
        /// Gets the universal status bits.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        /// <returns>UniversalStatusBits.</returns>
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }

        /// <summary>
        /// Gets the velocity parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout period while waiting for the reply.</param>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        /// <summary>
        /// Sets the velocity parameters.
        /// </summary>
        /// <param name="parameters">The <see cref="VelocityParams"/> to set.</param>
        public void SetVelocityParams(VelocityParams parameters)
        {
            _bsc201FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }

        /// <summary>
        /// This function returns the current contents of the internal encoder counter.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        public int GetEncoderCounter(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.EncoderCounterFeature.GetEncoderCounter(waitTimeout);
        }

        /// <summary>
        /// This function sets the current contents of the internal encoder counter.
        /// </summary>
        public void SetEncoderCounter(int newEncoderCounter)
        {
            // Overwrites the encoder count; positions compared across this call no longer share a
            // reference.
            _bsc201FeatureGroup.EncoderCounterFeature.SetEncoderCounter(newEncoderCounter);
        }

        /// <summary>
        /// This function returns the current bow index setting.
        /// </summary>
        /// <param name="waitTimeout">Wait timeout for getting the reply.</param>
        public BowIndex GetBowIndex(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.BowIndexFeature.GetBowIndex(waitTimeout);
        }

        /// <summary>
        /// This function sets the bow index setting.
        /// </summary>
        public void SetBowIndex(BowIndex newBowIndex, TimeSpan waitTimeout)
        {
            // Unlike the other setters, this one waits for a reply up to the given timeout.
            _bsc201FeatureGroup.BowIndexFeature.SetBowIndex(newBowIndex, waitTimeout);
        }

        /// <summary>
        /// This function gets the drive power parameters.
        /// </summary>
        /// <param name="waitTimeout">The wait timeout.</param>
        public PowerParams GetPowerParams(TimeSpan waitTimeout)
        {
            return _bsc201FeatureGroup.PowerParamsFeature.GetPowerParams(waitTimeout);
        }

        /// <summary>
        /// This function sets the drive power parameters.
        /// </summary>
        public void SetPowerParams(PowerParams newPowerParams)
        {
            _bsc201FeatureGroup.PowerParamsFeature.SetPowerParams(newPowerParams);
        }
    }
}

using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;
using IDevice = Thorlabs.MotionControl.XA.IDevice;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Provides an interface to the specific functionality of the Kinesis TBD001-SA Driver Board
    /// </summary>
    public sealed class Tbd001 : Device,
        IConnectedProduct,
        ICurrentLoopParams,
        IDigitalOutputStates,
        IEnableState,
        IFirmwareVersionInfo,
        IIdentify,
        IGeneralMoveParams,
        IHardwareInfo,
        IHome,
        IHomeParams,
        IJogParams,
        IJoystickParams,
        ILimitSwitchParamsGetter,
        ILoadParams,
        IMotorOutputParams,
        IMove,
        IMoveAbsoluteParams,
        IMoveRelativeParams,
        INotificationRaised,
        IPacketReceived,
        IPacketWriter,
        IPersistParams,
        IPositionCounter,
        IPositionLoopParams,
        IProfileModeParams,
        IRestoreFactoryDefaults,
        IRichResponse,
        ISettingsProvider,
        IStageAxisParams,
        IStatusItems,
        IStatusMode,
        IStatusRequest,
        IStop,
        ITrackSettleParams,
        ITriggerParamsForDcBrushless,
        IUnitConverter,
        IUniversalStatus,
        IUniversalStatusBits,
        IVelocityParams
    {
        /// <summary>
        /// Every public member of this class forwards to one feature of this group, so it must be
        /// set before any of them runs; the constructor guarantees that.
        /// </summary>
        [NotNull]
        private readonly ITbd001FeatureGroup _tbd001FeatureGroup;

        /// <summary>
        /// The feature group supplies all device behaviour while the base class receives the
        /// handle, device info and native layer. Both should be built for the same device handle,
        /// as the factory does.
        /// </summary>
        internal Tbd001(uint deviceHandle, DeviceInfo deviceInfo, [NotNull] ITbd001FeatureGroup tbdFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // The check runs after the base constructor, so a null group is rejected only once the
            // base object has already been built. It throws an XADeviceException rather than an
            // ArgumentNullException, keeping the failure tied to the device identifier.
            if (tbdFeatureGroup == null)
            {
                // The error names the device through errorUtilities, so errorUtilities itself must
                // not be null when the group is missing.
                throw new XADeviceException(errorUtilities.DeviceId, "Object tbdFeatureGroup cannot be null.");
            }

            // The field is readonly, so the group cannot be swapped after construction and all
            // calls go to the same feature instances.
            _tbd001FeatureGroup = tbdFeatureGroup;
        }

        /// <summary>
        /// Gets the settings interface of the device.
        /// </summary>
        public ISettings Settings
        {
            // A new settings interface is not built here. Each read returns whatever the group
            // currently exposes.
            get { return _tbd001FeatureGroup.SettingsFeature; }
        }

        /// <summary>
        /// <para>Sends arbitrary bytes to the device.</para>
        /// <para>Since the SDK has no access to the internal state of the device, use this method with caution.</para>
        /// <para>Can get the device into an undefined state.</para>
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void WriteBytes([NotNull] byte[] buffer)
        {
            // The bytes go to the packet writer unchanged, so nothing here checks them against the
            // device's packet format.
            _tbd001FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>
        /// <para>Homes the device.</para>
        /// <para>The meaning of Home depends on the device. For example, for a motor controller, Home usually
        /// means that the device will move until detects the limit switch.</para>
        /// <para>This method blocks until completion of the device homing or a timeout occurs.</para>
        /// <para>For operator-driven devices use <see cref="RequestStatus" /> with a subsequent timed-wait
        /// polling to monitor completion.</para>
        /// </summary>
        /// <param name="waitTimeout">
        ///     The amount of time to wait for the homing operation to complete.
        ///     If the operation does not complete within the specified wait timeout an <see cref="XATimeoutException" />
        ///     will be thrown.
        /// </param>
        public void Home(TimeSpan waitTimeout)
        {
            // The wait and the timeout exception belong to the home feature. This wrapper adds no
            // wait or retry of its own.
            _tbd001FeatureGroup.HomeFeature.Home(waitTimeout);
        }

        /// <summary>
        /// <para>Instructs the specified device to identify (e.g. by flashing its status LEDs).</para>
        /// </summary>
        public void Identify()
        {
            // Unlike most members, this takes no timeout, so it does not wait for any reply from
            // the device.
            _tbd001FeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>
        /// <para>Moves the device using the specified move type and parameter and waits for device completion or timeout.</para>
        /// </summary>
        /// <param name="moveType">
        ///     Type of the move.
        /// </param>
        /// <param name="parameter">
        ///     The move parameter value. Depending on move type the parameter may take various semantics e.g. a relative
        ///     distance, an absolute position or device specific parameter.
        /// </param>
        /// <param name="waitTimeout">
        ///     The amount of time to wait for the move operation to complete. If the operation does not complete
        ///     within the specified wait timeout an <see cref="XATimeoutException" /> will be thrown.
        /// </param>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            // The meaning of the parameter depends on the move type. This wrapper passes it
            // through as a raw int without scaling, so callers converting from physical units
            // should use FromPhysicalToDeviceUnit first.
            _tbd001FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }

        /// <summary>
        /// <para>Gets connected product information.</para>
        /// <para>This method should be called to determine which device is connected to the driver board.</para>
        /// </summary>
        /// <returns></returns>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            // No timeout is passed here, unlike the other getters on this class.
            return _tbd001FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        /// <summary>
        /// <para>Sets connected product information.</para>
        /// <para>This method should be called to tell the driver board which device is connected to its output.</para>
        /// </summary>
        /// <param name="productInfo">Product information.</param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            // This affects what the board believes is attached to its output, so it should agree
            // with the hardware actually connected.
            _tbd001FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Sets connected product.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        public void SetConnectedProduct([NotNull] string productName)
        {
            // Only names returned by GetSupportedConnectedProducts are meaningful to pass here.
            // The name is given to the feature as it stands.
            _tbd001FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        /// <summary>
        /// Gets the supported connected products.
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public IList<string> GetSupportedConnectedProducts()
        {
            // This list is the source of valid names for SetConnectedProduct.
            return _tbd001FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }

        /// <summary>
        /// <para>Sets the parameters of the specified controller's current loop.</para>
        /// <para>The CurrentLoopScenario parameter selects the loop to apply the parameters to.</para>
        /// <para>The CurrentLoopParams parameter contains the new values for the loop's parameters.</para>
        /// <para>CurrentLoopParams are not persisted in the device nonvolatile memory. To persist them set them first,
        /// then use the DeviceBase.PersistParams() method.</para>
        /// </summary>
        /// <param name="scenario">The parameters' target loop.</param>
        /// <param name="parameters">Current loop control parameters.</param>
        public void SetCurrentLoopParams(CurrentLoopScenario scenario, CurrentLoopParams parameters)
        {
            // The scenario picks which loop is written, so the same parameters can be sent to
            // different loops. Persisting them is a separate PersistParams call.
            _tbd001FeatureGroup.CurrentLoopParamsFeature.SetCurrentLoopParams(scenario, parameters);
        }

        /// <summary>
        /// Gets the results of the specified controller's current loop parameters.
        /// </summary>
        /// <param name="scenario">The parameters' source loop.</param>
        /// <param name="waitTimeout">The wait timeout.</param>
        /// <returns>
        /// The normalized control parameters of the specified current loop.
        /// </returns>
        public CurrentLoopParams GetCurrentLoopParams(CurrentLoopScenario scenario, TimeSpan waitTimeout)
        {
            // The scenario given here should match the one used when setting, so that the same
            // loop is read back.
            return _tbd001FeatureGroup.CurrentLoopParamsFeature.GetCurrentLoopParams(scenario, waitTimeout);
        }

        /// <summary>
        /// <para>Gets the state of the digital output lines.</para>
        /// </summary>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            // This reads the current output states from the device, bounded by waitTimeout.
            return _tbd001FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the state of the digital output lines.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        /// <param name="digitalOutputStates">State of the digital output lines.</param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            // The setter takes no timeout, so it does not confirm the new state. Calls made during
            // homing or moving have no effect.
            _tbd001FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>
        /// Gets the firmware version information.
        /// </summary>
        /// <returns></returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            // No timeout is passed here, unlike most getters on this class.
            return _tbd001FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>
        /// <para>Gets the jogging parameters.</para>
        /// <para>Note that the Jog mode has to be set in the GeneralMoveParams for the jog behaviour to be triggered.</para>
        /// </summary>
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            // These parameters have no effect on motion unless jog mode is selected in the general
            // move parameters.
            return _tbd001FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the jogging parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetJogParams(JogParams parameters)
        {
            // The setter does not report rejection, so a call made while homing or moving is
            // silently dropped.
            _tbd001FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }

        /// <summary>
        /// <para>Gets the joystick parameters.</para>
        /// <para>Note that the Jog mode has to be set in the GeneralMoveParams for the joystick behaviour to be triggered.</para>
        /// </summary>
        public JoystickParams GetJoystickParams(TimeSpan waitTimeout)
        {
            // Joystick behaviour also depends on jog mode being set in the general move
            // parameters.
            return _tbd001FeatureGroup.JoystickParamsFeature.GetJoystickParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the joystick parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetJoystickParams(JoystickParams parameters)
        {
            // Like the other setters, this is ignored while the device is homing or moving.
            _tbd001FeatureGroup.JoystickParamsFeature.SetJoystickParams(parameters);
        }

        /// <summary>
        /// <para>Gets the limit switch parameters.</para>
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            // The limit switch parameters are only read here. The class exposes no setter for
            // them.
            return _tbd001FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }

        /// <summary>
        /// <para>Loads the parameters from persistent device memory.</para>
        /// </summary>
        public void LoadParams()
        {
            // This reloads the values last persisted, so any values set but not persisted are
            // replaced.
            _tbd001FeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// <para>Gets the motor output parameters.</para>
        /// </summary>
        public MotorOutputParams GetMotorOutputParams(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.MotorOutputParamsFeature.GetMotorOutputParams(waitTimeout);
        }

        /// <summary>
        /// Sets the motor output parameters.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        public void SetMotorOutputParams(MotorOutputParams parameters)
        {
            // The setter takes no timeout and returns nothing, so there is no confirmation that
            // the values were applied.
            _tbd001FeatureGroup.MotorOutputParamsFeature.SetMotorOutputParams(parameters);
        }

        /// <summary>
        /// <para>Gets the move absolute parameters.</para>
        /// <para>Note that the MoveAbsoluteMode should be selected via the Settings interface, in order for the absolute
        /// move behaviour to be triggered.</para>
        /// </summary>
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            // These values only matter once MoveAbsoluteMode is selected through Settings.
            return _tbd001FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the move absolute parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            // This is ignored while homing or moving.
            _tbd001FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }

        /// <summary>
        /// <para>Gets the move relative parameters.</para>
        /// <para>Note that the MoveRelativeMode should be selected via the Settings interface, in order for the relative
        /// move behaviour to be triggered.</para>
        /// </summary>
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            // These values only matter once MoveRelativeMode is selected through Settings.
            return _tbd001FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the move relative parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            // This is ignored while homing or moving.
            _tbd001FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }

        /// <summary>
        /// Gets the hardware information.
        /// </summary>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>
        /// <para>Gets the enable state.</para>
        /// </summary>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            // To know whether the device is really enabled, check the Amplifier part of the
            // returned state, not just the requested state.
            return _tbd001FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the enable state of the device</para>
        /// <para>Note that the device might not actually be enabled even if you call SetEnableState(EnableState.Enabled),
        /// depending on the interlock signal on the external motor amplifier.</para>
        /// <para>The information on whether the device is actually enabled is included in the EnableState.Amplifier part of
        /// the enable state.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            // The timeout bounds verification of the new state. The device may still not be
            // enabled if the external amplifier's interlock prevents it.
            _tbd001FeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }

        /// <summary>
        /// <para>Gets the home parameters.</para>
        /// </summary>
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the home parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetHomeParams(HomeParams parameters)
        {
            // This is ignored while homing or moving, so set these before calling Home.
            _tbd001FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }

        /// <summary>
        /// <para>Gets the general move parameters.</para>
        /// </summary>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            // This member is named GeneralMoveParams with no Feature suffix, unlike the other
            // group members.
            return _tbd001FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        /// <summary>
        /// Sets the general move parameters.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            // The jog mode chosen here controls whether the jog and joystick parameters take
            // effect.
            _tbd001FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }

        /// <summary>
        /// <para>Occurs when notification is raised.</para>
        /// <para>This event is raised from a separate thread which is not the user interface thread.</para>
        /// <para>The exact format and values of notification messages depend on the type of device.</para>
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // Subscribe receives this device as well as the handler, so the device can be used as
            // the event sender. Handlers run on a non-UI thread.
            add { _tbd001FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            // Unsubscribe receives only the handler, so removal has to match the delegate that was
            // added.
            remove { _tbd001FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }

        /// <summary>
        /// <para>Occurs when the device has responded with a packet in response to a "RequestStatus" command.</para>
        /// <para>This event is raised from a separate thread which is not the user interface thread.</para>
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Subscription goes straight to the feature's event, so handlers are stored there and
            // not in this class.
            add { _tbd001FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            // The handler passed here must be the same delegate that was added for removal to take
            // effect.
            remove { _tbd001FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }

        /// <summary>
        /// <para>Saves the parameters into device nonvolatile memory.</para>
        /// <para>The ParameterGroupId parameter selects what kind of parameters should be persisted.</para>
        /// </summary>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // Only the selected parameter group is saved. Values must be set before this is called
            // for them to be persisted.
            _tbd001FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>
        /// <para>Gets the (updated) encoder position count.</para>
        /// <para>While it may be called at any moment, for meaningful/latest value always call RequestStatus(),
        /// wait some reasonable time (say 100-200 ms) and then call this method.</para>
        /// </summary>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            // The value returned may be stale unless RequestStatus was called and given time to
            // update it, such as 100 to 200 ms.
            return _tbd001FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the position counter to the specified value - usually zero to define a new position of zero.</para>
        /// <para>Has no effect if the device is homing or moving.</para>
        /// </summary>
        public void SetPositionCounter(int positionCounter)
        {
            // Zero is the usual value, defining the current place as the new zero. The call is
            // ignored while homing or moving.
            _tbd001FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }

        /// <summary>
        /// <para>Sets the parameters of the specified controller's position loop.</para>
        /// <para>The PositionLoopScenario parameter selects the loop to apply the parameters to.</para>
        /// <para>The PositionLoopParams parameter contains the new values for the loop's parameters.</para>
        /// <para>PositionLoopParams are not persisted in the device nonvolatile memory. To persist them set them first,
        /// then use the DeviceBase.PersistParams() method.</para>
        /// </summary>
        /// <param name="scenario">The parameters' target loop.</param>
        /// <param name="parameters">Position loop control parameters.</param>
        public void SetPositionLoopParams(PositionLoopScenario scenario, PositionLoopParams parameters)
        {
            // The values are not persisted here. Call PersistParams afterwards to keep them.
            _tbd001FeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(scenario, parameters);
        }

        /// <summary>
        /// Gets the results of the specified controller's position loop controller parameters.
        /// </summary>
        /// <param name="scenario">The parameters' source loop.</param>
        /// <param name="waitTimeout">The wait timeout.</param>
        /// <returns></returns>
        public PositionLoopParams GetPositionLoopParams(PositionLoopScenario scenario, TimeSpan waitTimeout)
        {
            // The scenario selects which loop is read.
            return _tbd001FeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(scenario, waitTimeout);
        }

        /// <summary>
        /// <para>Gets the profile move parameters.</para>
        /// <para>Note that the ProfileMode should be selected via the Settings interface, in order for the profile
        /// move behaviour to be triggered.</para>
        /// </summary>
        public ProfileModeParams GetProfileModeParams(TimeSpan waitTimeout)
        {
            // These values only matter once ProfileMode is selected through Settings.
            return _tbd001FeatureGroup.ProfileModeParamsFeature.GetProfileModeParams(waitTimeout);
        }

        /// <summary>
        /// <para>Sets the profile move parameters.</para>
        /// <para>Has no effect when the device is homing or moving.</para>
        /// </summary>
        public void SetProfileModeParams(ProfileModeParams parameters)
        {
            // This is ignored while homing or moving.
            _tbd001FeatureGroup.ProfileModeParamsFeature.SetProfileModeParams(parameters);
        }

        /// <summary>
        /// <para>Restores the factory default parameters of the device.</para>
        /// </summary>
        public void RestoreFactoryDefaults()
        {
            // This takes no timeout, so the call does not wait for the device to confirm the
            // reset.
            _tbd001FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        /// <summary>
        /// <para>Gets the rich response of the device.</para>
        /// </summary>
        public RichResponse GetRichResponse()
        {
            // No timeout is passed, so this returns what the feature already holds.
            return _tbd001FeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>
        /// <para>Sends a message to the device requesting its status update.</para>
        /// <para>Upon execution of this method the device is expected to respond with a packet in a subsequent call back
        /// which will raise the PacketReceived event.</para>
        /// </summary>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            // The reply arrives later through the PacketReceived event, not as a return value of
            // this call.
            _tbd001FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>
        /// <para>Gets the specified status item from the device.</para>
        /// <para> The StatusItemId parameter selects the requested item.</para>
        /// </summary>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            // The status items are served by the same feature used for the count and the range
            // calls.
            return _tbd001FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>
        /// <para>Gets the total number of available status items in the device.</para>
        /// </summary>
        public int GetStatusItemCount()
        {
            // This count bounds the indices that are valid for GetStatusItem and GetStatusItems.
            return _tbd001FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// <para>Gets the specified set of status items from the device.</para>
        /// <para> The startIndex parameter specifies the starting index, and numberOfItems the number of items to get.</para>
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // startIndex plus numberOfItems should stay within GetStatusItemCount. For example, a
            // start of 2 with 3 items reads indices 2, 3 and 4.
            return _tbd001FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        /// <summary>
        /// <para>Sets the mode of device status updates.</para>
        /// </summary>
        public void SetStatusMode(OperatingModes mode)
        {
            // This takes no timeout, so it does not confirm the change of status mode.
            _tbd001FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }

        /// <summary>
        /// <para>Stops the motion.</para>
        /// <para>This method blocks until completion of device stopping or a timeout occurs.</para>
        /// <para>For operator-driven devices use <see cref="RequestStatus" /> with a subsequent timed-wait
        /// polling to monitor completion.</para>
        /// </summary>
        /// <param name="mode">
        ///     The stop mode.
        /// </param>
        /// <param name="waitTimeout">
        ///     The amount of time to wait for the stopping operation to complete.
        ///     If the operation does not complete within the specified wait timeout an <see cref="XATimeoutException" />
        ///     will be thrown.
        /// </param>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            // The wait and the timeout exception belong to the stop feature, which chooses the
            // stop behaviour from the mode.
            _tbd001FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }

        /// <summary>
        /// <para>Gets the stage axis parameters.</para>
        /// </summary>
        public StageAxisParams GetStageAxisParams(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.StageAxisParamsFeature.GetStageAxisParams(waitTimeout);
        }

        /// <summary>
        /// Sets the stage axis parameters.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        public void SetStageAxisParams(StageAxisParams parameters)
        {
            // The setter gives no confirmation that the values were applied.
            _tbd001FeatureGroup.StageAxisParamsFeature.SetStageAxisParams(parameters);
        }

        /// <summary>
        /// <para>Gets the track settle parameters.</para>
        /// </summary>
        public TrackSettleParams GetTrackSettleParams(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.TrackSettleParamsFeature.GetTrackSettleParams(waitTimeout);
        }

        /// <summary>
        /// Sets the track settle parameters.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <remarks>See device manual for limits.</remarks>
        public void SetTrackSettleParams(TrackSettleParams parameters)
        {
            // Values are passed through without a range check in this wrapper, so limits depend on
            // the device.
            _tbd001FeatureGroup.TrackSettleParamsFeature.SetTrackSettleParams(parameters);
        }

        /// <summary>
        /// <para>Gets the trigger parameters for DC Brushless device.</para>
        /// </summary>
        public TriggerParamsForDcBrushless GetTriggerParamsForDcBrushless(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.TriggerParamsForDcBrushlessFeature.GetTriggerParamsForDcBrushless(waitTimeout);
        }

        /// <summary>
        /// Sets the trigger parameters for DC Brushless device.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        public void SetTriggerParamsForDcBrushless(TriggerParamsForDcBrushless parameters)
        {
            // The setter gives no confirmation that the values were applied.
            _tbd001FeatureGroup.TriggerParamsForDcBrushlessFeature.SetTriggerParamsForDcBrushless(parameters);
        }

        /// <summary>
        /// Converts the value from a device unit to a measurement in the device's preferred unit.
        /// </summary>
        /// <param name="scaleType">Type of the unit to perform the conversion for</param>
        /// <param name="deviceValue">The value in device units</param>
        /// <returns>Object containing measurement in physical units and the corresponding preferred unit.
        /// </returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            // The result carries the unit it was expressed in, which is the device's preferred
            // unit for that scale type.
            return _tbd001FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Converts the specified physical unit to device unit.
        /// </summary>
        /// <param name="scaleType">Type of the unit to perform the conversion for</param>
        /// <param name="unit">The unit of physical measurement.</param>
        /// <param name="physicalValue">The value in physical units</param>
        /// <returns>The device unit</returns>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // The caller chooses the unit of the input, while the result is always in whole device
            // units.
            return _tbd001FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// <para>Gets the device's native, or preferred unit.</para>
        /// </summary>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            // This is the unit that FromDeviceUnitToPhysical reports its results in.
            return _tbd001FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// <para>Gets the universal status.</para>
        /// <para>The universal status corresponds to the minimalistic status format common to all Thorlabs Kinesis motor
        /// controllers.</para>
        /// </summary>
        public UniversalStatus GetUniversalStatus(TimeSpan waitTimeout)
        {
            // The universal status uses the format common to all Kinesis motor controllers, so it
            // holds fewer fields than the device's own status items.
            return _tbd001FeatureGroup.UniversalStatusFeature.GetUniversalStatus(waitTimeout);
        }

        /// <summary>
        /// <para>Gets the universal status bits.</para>
        /// <para>The universal status corresponds to the minimalistic status bits common to all Thorlabs Kinesis motor
        /// controllers.</para>
        /// </summary>
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            // These are the same common status bits as the universal status, read on their own.
            return _tbd001FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }

        /// <summary>
        /// <para>Gets the velocity parameters.</para>
        /// </summary>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            // The read is bounded by waitTimeout.
            return _tbd001FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        /// <summary>
        /// Sets the velocity parameters.
        /// </summary>
        /// <param name="parameters">Velocity parameters</param>
        public void SetVelocityParams(VelocityParams parameters)
        {
            // The setter gives no confirmation that the values were applied.
            _tbd001FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
    }
}

/*
 * Exposes one BBD30x logical channel as a Device whose public methods, events and properties each
 * forward to a matching feature object on a single feature group supplied at construction. Beyond
 * that group reference the class keeps no state of its own. Each expression-bodied member reads
 * the feature property off the group at call time and passes its arguments through unchanged, so
 * return values, waits and exceptions all come from the feature implementations. Event accessors
 * route subscriptions to the group's notification and packet features instead of storing handlers
 * here. Every member dereferences the group without a check, which is why the constructor refuses
 * a null one.
 */
using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Bbd30xLogicalChannel device class.
    /// </summary>
    public sealed class Bbd30xLogicalChannel : Device, IConnectedProduct, ICurrentLoopParams, IEnableState,
        IEndOfMoveMessagesMode, IFirmwareVersionInfo, IGeneralMoveParams, IHardwareInfo, IHome, IHomeParams, IIdentify,
        IIoPositionTriggerEnableState, IIoTriggerParams, IJogParams, IJoystickParams, ILcdMoveParams, 
        ILimitSwitchParamsGetter, ILoadParams, IMove, IMoveAbsoluteParams, IMoveRelativeParams, INotificationRaised,
        IPacketReceived, IPacketWriter, IPersistParams, IPositionCounter, IPositionLoopParams, IProfileModeParams,
        IRestoreFactoryDefaults, IRichResponse, ISettingsProvider, IStageAxisParams, IStatusItems, IStatusMode,
        IStatusRequest, IStop, ITrackSettleParams, IUnitConverter, IUniversalStatus, IUniversalStatusBits,
        IVelocityParams
    {
        #region Private properties        
        // Object implementing all interfaces.
        private readonly IBbd30xLogicalChannelFeatureGroup _bbd30xLogicalChannelFeatureGroup;
        #endregion

        #region Constructors

        /// <summary>
        /// Hands the handle, info, native device and error utilities to the Device base
        /// constructor, which in C# runs before the null check below, then keeps the feature group
        /// that all members forward to.
        /// </summary>
        internal Bbd30xLogicalChannel(uint deviceHandle, DeviceInfo deviceInfo,
            IBbd30xLogicalChannelFeatureGroup bbd30xLogicalChannelFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // Rejecting a null group here turns what would otherwise be a NullReferenceException
            // on the first forwarded call into an immediate construction failure.
            if (bbd30xLogicalChannelFeatureGroup == null)
            {
                // The exception is tagged with errorUtilities.DeviceId, so reaching this throw
                // needs a non-null errorUtilities; a null one would raise a NullReferenceException
                // from this line instead.
                throw new XADeviceException(errorUtilities.DeviceId, 
                    "Object  bbd30xLogicalChannelFeatureGroup" + " cannot be null.");
            }
            // The field is readonly, so this single assignment fixes the group every member uses
            // for the object's lifetime.
            _bbd30xLogicalChannelFeatureGroup = bbd30xLogicalChannelFeatureGroup;
        }
        #endregion

        #region IConnectedProduct
        #region public methods
        ///<inheritdoc cref="IConnectedProduct.GetConnectedProductInfo()"/>
        public ConnectedProductInfo GetConnectedProductInfo() => 
            _bbd30xLogicalChannelFeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();

        ///<inheritdoc cref="IConnectedProduct.SetConnectedProductInfo(ConnectedProductInfo)"/>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo) =>
            _bbd30xLogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        
        ///<inheritdoc cref="IConnectedProduct.SetConnectedProduct(string)"/>
        public void SetConnectedProduct(string productName) =>
            _bbd30xLogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        
        ///<inheritdoc cref="IConnectedProduct.GetSupportedConnectedProducts"/>
        public IList<string> GetSupportedConnectedProducts() =>
            _bbd30xLogicalChannelFeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        #endregion 
        #endregion

        #region ICurrentLoopParams
        /// <summary>
        /// Passes scenario and waitTimeout straight to the current-loop feature; the scenario
        /// argument selects which stored set of loop values is read.
        /// </summary>
        public CurrentLoopParams GetCurrentLoopParams(CurrentLoopScenario scenario, TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.CurrentLoopParamsFeature.GetCurrentLoopParams(scenario, waitTimeout);
        
        /// <summary>
        /// Unlike the getter, this takes no wait timeout, so any waiting or confirmation is up to
        /// the feature.
        /// </summary>
        public void SetCurrentLoopParams(CurrentLoopScenario scenario, CurrentLoopParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.CurrentLoopParamsFeature.SetCurrentLoopParams(scenario, parameters);
        #endregion

        #region IEnableState
        ///<inheritdoc cref="IEnableState.GetEnableState"/>
        public EnableState GetEnableState(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);

        ///<inheritdoc cref="IEnableState.SetEnableState"/>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.EnableStateFeature.SetEnableState(state,
                verificationWaitTimeout);
        #endregion 

        #region IEndOfMoveMessagesMode
        /// <inheritdoc cref="IEndOfMoveMessagesMode.SetEndOfMoveMessagesMode"/> 
        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode) => 
            _bbd30xLogicalChannelFeatureGroup.EndOfMoveMessagesModeFeature.SetEndOfMoveMessagesMode(mode);
        #endregion

        #region IFirmwareVersionInfo
        /// <inheritdoc cref="IFirmwareVersionInfo.GetFirmwareVersionInfo"/> 
        public FirmwareVersionInfo GetFirmwareVersionInfo() => 
            _bbd30xLogicalChannelFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        #endregion

        #region IGeneralMoveParams
        /// <summary>
        /// Goes through the group's GeneralMoveParams property, one of the few group members
        /// without a Feature suffix (IoTriggerParams and IoPositionTriggerEnableState are the
        /// others used here).
        /// </summary>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        /// <summary>
        /// Writes the whole GeneralMoveParams object in one call, with no timeout argument.
        /// </summary>
        public void SetGeneralMoveParams(GeneralMoveParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        #endregion

        #region IHardwareInfo
        ///<inheritdoc cref="IHardwareInfo.GetHardwareInfo(TimeSpan)"/>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        #endregion

        #region IHome

        ///<inheritdoc cref="IHome.Home(TimeSpan)"/>
        public void Home(TimeSpan waitTimeout) => _bbd30xLogicalChannelFeatureGroup.HomeFeature.Home(waitTimeout);
        #endregion

        #region IHomeParams
        ///<inheritdoc cref="IHomeParams.GetHomeParams"/>
        public HomeParams GetHomeParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        /// <summary>
        /// Write half of the home settings; the getter above waits up to waitTimeout, while this
        /// call takes no timeout.
        /// </summary>
        public void SetHomeParams(HomeParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.HomeParamsFeature.SetHomeParams(parameters);

        #endregion

        #region IIdentify
        ///<inheritdoc cref="IIdentify.Identify"/>
        public void Identify() => _bbd30xLogicalChannelFeatureGroup.IdentifyFeature.Identify();
        #endregion

        #region IIoPositionTriggerEnableState
        ///<inheritdoc cref="IIoPositionTriggerEnableState.GetIoPositionTriggerEnableState"/>
        public IoPositionTriggerEnableState GetIoPositionTriggerEnableState(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.IoPositionTriggerEnableState.GetIoPositionTriggerEnableState(
                waitTimeout);

        ///<inheritdoc cref="IIoPositionTriggerEnableState.SetIoPositionTriggerEnableState"/>
        public void SetIoPositionTriggerEnableState(IoPositionTriggerEnableState state, TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.IoPositionTriggerEnableState.SetIoPositionTriggerEnableState(state,
                waitTimeout);
        #endregion

        #region IIoTriggerParams
        /// <summary>
        /// Reads trigger settings via the group's IoTriggerParams property rather than a
        /// Feature-suffixed one.
        /// </summary>
        public IoTriggerParams GetIoTriggerParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.IoTriggerParams.GetIoTriggerParams(waitTimeout);
        /// <summary>
        /// Writes the trigger settings as one object; there is no timeout argument.
        /// </summary>
        public void SetIoTriggerParams(IoTriggerParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.IoTriggerParams.SetIoTriggerParams(parameters);
        #endregion

        #region IJogParams

        /// <summary>
        /// Jog settings getter; waitTimeout is handed to the jog feature unchanged.
        /// </summary>
        public JogParams GetJogParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);

        /// <summary>
        /// Replaces the jog settings as a single object, with no timeout argument.
        /// </summary>
        public void SetJogParams(JogParams parameters) =>
            _bbd30xLogicalChannelFeatureGroup.JogParamsFeature.SetJogParams(parameters);

        #endregion

        #region IJoystickParams
        /// <summary>
        /// Reads the joystick settings, forwarding waitTimeout to the joystick feature.
        /// </summary>
        public JoystickParams GetJoystickParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.JoystickParamsFeature.GetJoystickParams(waitTimeout);

        /// <summary>
        /// Writes the joystick settings; like the other setters here it takes no wait timeout.
        /// </summary>
        public void SetJoystickParams(JoystickParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.JoystickParamsFeature.SetJoystickParams(parameters);

        #endregion

        #region ILcdMoveParams
        /// <summary>
        /// Reads the LCD move settings through LcdMoveParamsFeature, passing waitTimeout along.
        /// </summary>
        public LcdMoveParams GetLcdMoveParams(TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.LcdMoveParamsFeature.GetLcdMoveParams(waitTimeout);
        /// <summary>
        /// Writes the LCD move settings in one call.
        /// </summary>
        public void SetLcdMoveParams(LcdMoveParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.LcdMoveParamsFeature.SetLcdMoveParams(parameters);
        #endregion

        #region ILimitSwitchParamsGetter
        /// <summary>
        /// Limit switch settings can only be read on this channel: the class implements the
        /// getter-only interface and exposes no setter for them.
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        #endregion

        #region ILoadParams
        ///<inheritdoc cref="ILoadParams.LoadParams"/>
        public void LoadParams() => _bbd30xLogicalChannelFeatureGroup.LoadParamsFeature.LoadParams();
        #endregion

        #region IMove
        ///<inheritdoc cref="IMove.Move(MoveMode, int, TimeSpan)"/>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        #endregion

        #region IMoveAbsoluteParams
        /// <summary>
        /// Reads the stored absolute-move settings, waiting via the feature for up to waitTimeout.
        /// </summary>
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        /// <summary>
        /// Writes the absolute-move settings as a whole object.
        /// </summary>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters) =>
            _bbd30xLogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        #endregion

        #region IMoveRelativeParams
        ///<inheritdoc cref="IMoveRelativeParams.GetMoveRelativeParams"/>
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        /// <summary>
        /// Writes the relative-move settings; the matching getter above takes a waitTimeout, this
        /// does not.
        /// </summary>
        public void SetMoveRelativeParams(MoveRelativeParams parameters) =>
            _bbd30xLogicalChannelFeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        #endregion

        #region INotificationRaised
        /// <summary>
        /// Custom accessors keep no delegate field in this class; subscriptions live in the group's
        /// notification subscription feature.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // Passes this channel along with the handler to Subscribe.
            add
            {
                _bbd30xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            }
            // Only the handler is given to Unsubscribe, not this channel.
            remove
            {
                _bbd30xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
            }
        }
        #endregion

        #region IPacketReceived
        /// <inheritdoc cref="IPacketReceived.PacketReceived"/>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Unlike NotificationRaised, handlers are attached straight to the packet feature's
            // own event, so that feature stores and raises them.
            add
            {
                _bbd30xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived += value;
            }
            // Mirrors the add accessor by removing the handler from the packet feature's event.
            remove
            {
                _bbd30xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived -= value;
            }
        }
        #endregion

        #region IPacketWriter
        ///<inheritdoc cref="IPacketWriter.WriteBytes"/>
        public void WriteBytes(byte[] buffer) =>
            _bbd30xLogicalChannelFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        #endregion

        #region IPersistParams
        ///<inheritdoc cref="IPersistParams.PersistParams"/>
        public void PersistParams(ParameterGroupId parameterGroupId) => 
            _bbd30xLogicalChannelFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        #endregion

        #region IPositionCounter
        /// <summary>
        /// Returns the position counter as an int, forwarding waitTimeout to the position counter
        /// feature.
        /// </summary>
        public int GetPositionCounter(TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);

        /// <summary>
        /// Sends the given int to the position counter feature; there is no timeout argument.
        /// </summary>
        public void SetPositionCounter(int positionCounter) =>
            _bbd30xLogicalChannelFeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        #endregion

        #region IPositionLoopParams
        /// <summary>
        /// Reads the position-loop settings for the given scenario, passing scenario and
        /// waitTimeout through unchanged.
        /// </summary>
        public PositionLoopParams GetPositionLoopParams(PositionLoopScenario scenario, TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(scenario, waitTimeout);

        /// <summary>
        /// Writes the position-loop settings for one scenario; pass the same scenario used when
        /// reading to update that set.
        /// </summary>
        public void SetPositionLoopParams(PositionLoopScenario scenario, PositionLoopParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(scenario, parameters);
        #endregion

        #region IProfileModeParams
        /// <summary>
        /// Reads the profile mode settings, forwarding waitTimeout.
        /// </summary>
        public ProfileModeParams GetProfileModeParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.ProfileModeParamsFeature.GetProfileModeParams(waitTimeout);

        /// <summary>
        /// Writes the profile mode settings as one object.
        /// </summary>
        public void SetProfileModeParams(ProfileModeParams parameters) =>
            _bbd30xLogicalChannelFeatureGroup.ProfileModeParamsFeature.SetProfileModeParams(parameters);
        #endregion

        #region IRestoreFactoryDefaults
        ///<inheritdoc cref="IRestoreFactoryDefaults.RestoreFactoryDefaults"/>
        public void RestoreFactoryDefaults() =>
            _bbd30xLogicalChannelFeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        #endregion

        #region IRichResponse
        ///<inheritdoc cref="IRichResponse.GetRichResponse"/>
        public RichResponse GetRichResponse() => 
            _bbd30xLogicalChannelFeatureGroup.RichResponseFeature.GetRichResponse();
        #endregion

        #region ISettingsProvider

        /// <summary>
        /// Returns the group's SettingsFeature object itself as ISettings, so callers talk to that
        /// feature directly rather than through forwarding methods here.
        /// </summary>
        public ISettings Settings => _bbd30xLogicalChannelFeatureGroup.SettingsFeature;
        #endregion

        #region IStageAxisParams
        /// <summary>
        /// Reads the stage axis settings through StageAxisParamsFeature, passing waitTimeout along.
        /// </summary>
        public StageAxisParams GetStageAxisParams(TimeSpan waitTimeout) => 
            _bbd30xLogicalChannelFeatureGroup.StageAxisParamsFeature.GetStageAxisParams(waitTimeout);
        /// <summary>
        /// Writes the stage axis settings in one call, with no wait timeout.
        /// </summary>
        public void SetStageAxisParams(StageAxisParams parameters) =>
            _bbd30xLogicalChannelFeatureGroup.StageAxisParamsFeature.SetStageAxisParams(parameters);
        #endregion

        #region IStatusItems
        ///<inheritdoc cref="IStatusItems.GetStatusItem"/>
        public StatusItem GetStatusItem(StatusItemId statusItemId) =>
            _bbd30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);

        ///<inheritdoc cref="IStatusItems.GetStatusItemCount"/>
        public int GetStatusItemCount() =>
            _bbd30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItemCount();

        ///<inheritdoc cref="IStatusItems.GetStatusItems"/>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems) => 
            _bbd30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        #endregion

        #region IStatusMode
        ///<inheritdoc cref="IStatusMode.SetStatusMode"/>
        public void SetStatusMode(OperatingModes operatingMode) =>
            _bbd30xLogicalChannelFeatureGroup.SetStatusModeFeature.SetStatusMode(operatingMode);
        #endregion

        #region IStatusRequest
        ///<inheritdoc cref="IStatusRequest.RequestStatus"/>
        public void RequestStatus(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        #endregion

        #region IStop
        ///<inheritdoc cref="IStop.Stop"/>
        public void Stop(StopMode mode, TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.StopFeature.Stop(mode, waitTimeout);
        #endregion

        #region ITrackSettleParams
        /// <summary>
        /// Reads the track and settle settings, forwarding waitTimeout.
        /// </summary>
        public TrackSettleParams GetTrackSettleParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.TrackSettleParamsFeature.GetTrackSettleParams(waitTimeout);
        /// <summary>
        /// Writes the track and settle settings as one object.
        /// </summary>
        public void SetTrackSettleParams(TrackSettleParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.TrackSettleParamsFeature.SetTrackSettleParams(parameters);
        #endregion

        #region IUnitConverter
        /// <inheritdoc cref="IUnitConverter.FromDeviceUnitToPhysical"/> 
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue) =>
            _bbd30xLogicalChannelFeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);

        /// <inheritdoc cref="IUnitConverter.FromPhysicalToDeviceUnit"/> 
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue) =>
            _bbd30xLogicalChannelFeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit,
                physicalValue);

        /// <inheritdoc cref="IUnitConverter.GetPreferredPhysicalUnit"/> 
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType) =>
            _bbd30xLogicalChannelFeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        #endregion

        #region IUniversalStatus
        /// <summary>
        /// Fetches the universal status via its feature, forwarding waitTimeout.
        /// </summary>
        public UniversalStatus GetUniversalStatus(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.UniversalStatusFeature.GetUniversalStatus(waitTimeout);

        #endregion

        #region IUniversalStatusBits
        /// <summary>
        /// Fetches the universal status bits from a separate feature from the one used by
        /// GetUniversalStatus.
        /// </summary>
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);

        #endregion

        #region IVelocityParams
        /// <summary>
        /// Reads the velocity settings, forwarding waitTimeout to the velocity feature.
        /// </summary>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout) =>
            _bbd30xLogicalChannelFeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        /// <summary>
        /// Writes the velocity settings; like every other setter in this class it takes no timeout.
        /// </summary>
        public void SetVelocityParams(VelocityParams parameters) => 
            _bbd30xLogicalChannelFeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        #endregion
     }
}

/*
 * Exposes one device object whose declared members all forward to a feature held in an injected
 * IKst201FeatureGroup, so no device logic lives here beyond a null check. The constructor first
 * hands the handle, device info, native device and error utilities to Device, then rejects a null
 * group with an XADeviceException tagged with the error utilities' device id. The group reference
 * is stored once, and each call reads the relevant feature from it at call time. Event accessors
 * are routed as well: notification handlers are registered through a subscription feature with
 * this device passed along, while packet handlers are attached straight to the feature's own
 * event. Methods that take a waitTimeout pass it on unchanged, and how long they block is decided
 * by the feature.
 */
namespace Thorlabs.MotionControl.XA.Products
{
    using System;
    using System.Collections.Generic;
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private;
    using Thorlabs.MotionControl.XA.Private.Products;

    /// <summary>
    /// Sealed, so the interfaces listed here, each paired with a feature on IKst201FeatureGroup and
    /// a forwarding member below, are what this type adds on top of Device.
    /// </summary>
    public sealed class Kst201 : Device, IBowIndex, IConnectedProduct, IDigitalOutputStates, IDisconnect, IEnableState,
        IEncoderCounter, IEndOfMoveMessagesMode, IFirmwareVersionInfo, IGeneralMoveParams, IHardwareInfo, IHome, IHomeParams,
        IIdentify, IJogParams, IKcubeIoTriggerParams, IKcubeMmiLock, IKcubeMmiParams, IKcubePositionTriggerParams,
        ILimitSwitchParamsGetter, ILimitSwitchParamsSetter, ILoadParams, IMove, IMoveAbsoluteParams, IMoveRelativeParams, INotificationRaised,
        IPacketReceived, IPacketWriter, IPersistParams, IPositionCounter, IPowerParams, IRestoreFactoryDefaults, ISettingsProvider,
        IStatusItems, IStatusMode, IStatusRequest, IStop, IUnitConverter, IStepperStatus, IUniversalStatusBits, IVelocityParams
    {
        /// <summary>
        /// Assigned once in the constructor after a null check, which is why no forwarding member
        /// checks it again; the individual features read from it are not checked here, so a null
        /// feature would surface as a NullReferenceException at the call.
        /// </summary>
        private readonly IKst201FeatureGroup _kst201FeatureGroup;

        /// <summary>
        /// The base constructor runs before this body, so Device is already initialised when the
        /// group check below throws; being internal, instances are built only inside this assembly.
        /// </summary>
        internal Kst201(uint deviceHandle, DeviceInfo deviceInfo, IKst201FeatureGroup kdcFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // Rejecting a null group here is what lets every later member skip the check, and the
            // exception carries the device id taken from errorUtilities so the failure names the
            // device.
            if (kdcFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  kdcFeatureGroup cannot be null.");
            }
            _kst201FeatureGroup = kdcFeatureGroup;
        }

        #region ISettingsProvider Implementation
        /// <summary>
        /// No copy or wrapper is made at this level; each read returns whatever the group's
        /// SettingsFeature yields.
        /// </summary>
        public ISettings Settings
        {
            get { return _kst201FeatureGroup.SettingsFeature; }
        }
        #endregion

        #region IDisconnect Members
        public void Disconnect()
        {
            _kst201FeatureGroup.DisconnectFeature.Disconnect();
        }
        #endregion

        #region IPacketWriter Members
        /// <summary>
        /// The buffer is passed on untouched with no null or length check here, so framing and
        /// validation of the raw bytes are up to PacketWriterFeature.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _kst201FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }
        #endregion

        #region IHome Members
        /// <summary>
        /// The timeout is forwarded unchanged; whether Home waits for completion or for the timeout
        /// to lapse is decided by HomeFeature.
        /// </summary>
        public void Home(TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.HomeFeature.Home(waitTimeout);
        }
        #endregion

        #region IIdentify Members
        public void Identify()
        {
            _kst201FeatureGroup.IdentifyFeature.Identify();
        }
        #endregion

        #region IMove Members
        /// <summary>
        /// moveType and parameter travel together to MoveFeature, which alone decides how parameter
        /// is read for each MoveMode; no range check happens in this class.
        /// </summary>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }
        #endregion

        #region IBowIndex Members
        public BowIndex GetBowIndex(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.BowIndexFeature.GetBowIndex(waitTimeout);
        }

        /// <summary>
        /// Setters here differ in whether they take a timeout: this one forwards waitTimeout, while
        /// others such as SetHomeParams forward only the new value.
        /// </summary>
        public void SetBowIndex(BowIndex newBowIndex, TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.BowIndexFeature.SetBowIndex(newBowIndex, waitTimeout);
        }
        #endregion

        #region IConnectedProduct Members
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _kst201FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _kst201FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Takes just a name, unlike SetConnectedProductInfo; the name is not checked against
        /// GetSupportedConnectedProducts here, so any validation is left to
        /// ConnectedProductFeature.
        /// </summary>
        public void SetConnectedProduct(string productName)
        {
            _kst201FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        public IList<string> GetSupportedConnectedProducts()
        {
            return _kst201FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }
        #endregion

        #region IDigitalOutputStates Members
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _kst201FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }
        #endregion

        #region IEnableState Members
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// The requested state and the timeout go on together; nothing here reads the state back,
        /// so any confirmation happens inside EnableStateFeature.
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.EnableStateFeature.SetEnableState(state, waitTimeout);
        }
        #endregion

        #region IEndOfMoveMessagesMode
        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode)
        {
            _kst201FeatureGroup.EndOfMoveMessagesModeFeature.SetEndOfMoveMessagesMode(mode);
        }
        #endregion

        #region IHomeParams Members
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// Takes no timeout, so nothing at this level waits on the device; the stored values can be
        /// read back with GetHomeParams.
        /// </summary>
        public void SetHomeParams(HomeParams parameters)
        {
            _kst201FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }
        #endregion

        #region IGeneralMoveParams members
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _kst201FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }
        #endregion

        #region IHardwareInfo Members
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }
        #endregion

        #region IJogParams Members
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        public void SetJogParams(JogParams parameters)
        {
            _kst201FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }
        #endregion

        #region IKcubeIoTriggerParams Members
        public KcubeIoTriggerParams GetKcubeIoTriggerParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.KcubeIoTriggerParamsFeature.GetKcubeIoTriggerParams(waitTimeout);
        }

        public void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters)
        {
            _kst201FeatureGroup.KcubeIoTriggerParamsFeature.SetKcubeIoTriggerParams(parameters);
        }
        #endregion

        #region IKcubeMmiParams Members
        public KcubeMmiParams GetKcubeMmiParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.KcubeMmiParamsFeature.GetKcubeMmiParams(waitTimeout);
        }

        public void SetKcubeMmiParams(KcubeMmiParams parameters)
        {
            _kst201FeatureGroup.KcubeMmiParamsFeature.SetKcubeMmiParams(parameters);
        }
        #endregion

        #region IKcubeMmiLock Members
        public KcubeMmiLockState GetKcubeMmiLockState(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.KcubeMmiLockFeature.GetKcubeMmiLockState(waitTimeout);
        }

        public void SetKcubeMmiLockState(KcubeMmiLockState lockState)
        {
            _kst201FeatureGroup.KcubeMmiLockFeature.SetKcubeMmiLockState(lockState);
        }
        #endregion

        #region IKcubePositionTriggerParams Members
        public KcubePositionTriggerParams GetKcubePositionTriggerParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.KcubePositionTriggerParamsFeature.GetKcubePositionTriggerParams(waitTimeout);
        }

        public void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters)
        {
            _kst201FeatureGroup.KcubePositionTriggerParamsFeature.SetKcubePositionTriggerParams(parameters);
        }
        #endregion

        #region IFirmwareVersionInfo Members
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _kst201FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }
        #endregion

        #region ILimitSwitchParamsGetter Members
        /// <summary>
        /// Reading and writing limit switch parameters go through two separate features, matching
        /// the split into ILimitSwitchParamsGetter and ILimitSwitchParamsSetter, so a product can
        /// implement the getter alone.
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }
        #endregion

        #region ILimitSwitchParamsSetter Members
        public void SetLimitSwitchParams(LimitSwitchParams parameters)
        {
            _kst201FeatureGroup.LimitSwitchParamsSetterFeature.SetLimitSwitchParams(parameters);
        }
        #endregion

        #region ILoadParams
        /// <summary>
        /// Takes no arguments and forwards to LoadParamsFeature, unlike PersistParams below, which
        /// is scoped by a ParameterGroupId.
        /// </summary>
        public void LoadParams()
        {
            _kst201FeatureGroup.LoadParamsFeature.LoadParams();
        }
        #endregion

        #region IMoveAbsoluteParams Members
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _kst201FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }
        #endregion

        #region IMoveRelativeParams Members
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _kst201FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }
        #endregion

        #region INotificationRaised Members
        public event System.EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // The device itself is passed to the subscription feature along with the handler,
            // while removal passes only the handler, so the feature has to match subscriptions by
            // handler alone.
            add { _kst201FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            remove { _kst201FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }
        #endregion

        #region IPacketReceived Members
        public event System.EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers are attached directly to the feature's own event, so they are held by
            // PacketReceivedFeature rather than by this object.
            add { _kst201FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _kst201FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }
        #endregion

        #region IPersistParams Members
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _kst201FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }
        #endregion

        #region IPositionCounter Members
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// Takes an int while FromPhysicalToDeviceUnit returns a long, so a converted value must be
        /// narrowed before it is passed here; no range check is made in this class.
        /// </summary>
        public void SetPositionCounter(int positionCounter)
        {
            _kst201FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }
        #endregion

        #region IPowerParams Members
        public PowerParams GetPowerParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.PowerParamsFeature.GetPowerParams(waitTimeout);
        }

        public void SetPowerParams(PowerParams newPowerParams)
        {
            _kst201FeatureGroup.PowerParamsFeature.SetPowerParams(newPowerParams);
        }
        #endregion

        #region IRestoreFactoryDefaults Members
        public void RestoreFactoryDefaults()
        {
            _kst201FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }
        #endregion

        #region IStatusItems Members
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _kst201FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _kst201FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// startIndex and numberOfItems pass through without bounds checks, so how an empty or
        /// out-of-range request is answered depends on StatusItemFeature; GetStatusItemCount gives
        /// the count to page against.
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            return _kst201FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
        #endregion

        #region IStatusMode Members
        public void SetStatusMode(OperatingModes mode)
        {
            _kst201FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }
        #endregion

        #region IStatusRequest Members
        public void RequestStatus(TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }
        #endregion

        #region IStop Members
        /// <summary>
        /// Both the StopMode and the timeout are forwarded unchanged, so the difference between
        /// stop modes lies entirely in StopFeature.
        /// </summary>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            _kst201FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }
        #endregion

        #region IUnitConverter Members
        /// <summary>
        /// All three converter members share one UnitConverterFeature; GetPreferredPhysicalUnit
        /// returns a Unit of the type FromPhysicalToDeviceUnit takes as its unit argument.
        /// </summary>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _kst201FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _kst201FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _kst201FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }
        #endregion

        #region IStepperStatus Members
        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }
        #endregion

        #region IUniversalStatusBits Members
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }
        #endregion

        #region IVelocityParams Members
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        public void SetVelocityParams(VelocityParams parameters)
        {
            _kst201FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
        #endregion

        #region IEncoderCounter Members
        public int GetEncoderCounter(TimeSpan waitTimeout)
        {
            return _kst201FeatureGroup.EncoderCounterFeature.GetEncoderCounter(waitTimeout);
        }

        /// <summary>
        /// Served by its own feature, separate from SetPositionCounter, so at this level setting
        /// one counter does not touch the other.
        /// </summary>
        public void SetEncoderCounter(int newEncoderCounter)
        {
            _kst201FeatureGroup.EncoderCounterFeature.SetEncoderCounter(newEncoderCounter);
        }
        #endregion
    }
}

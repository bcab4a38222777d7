/*
 * Exposes one KST101 controller through the Device base, which receives the handle, device info,
 * native device and error utilities. Each capability interface is served by a feature object
 * looked up on the stored feature group at call time. The group is fixed at construction and
 * checked for null there, so later calls never test it. Getters mostly take a wait timeout while
 * many setters take none, and the two events hand their handlers to feature objects instead of
 * storing them here.
 */
namespace Thorlabs.MotionControl.XA.Products
{
    using System;
    using System.Collections.Generic;
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Private;
    using Thorlabs.MotionControl.XA.Private.Products;

    /// <summary>
    /// Device class for the KST101 stepper-motor controller cube. It holds no device state of its own:
    /// every interface member passes straight through to the matching feature in the injected
    /// feature group. Behaviour on timeouts, bad arguments or lost connections is therefore
    /// whatever that feature does. To add a capability, list the interface here and forward it to
    /// the group, which must expose the feature.
    /// </summary>
    public sealed class Kst101 : Device, IBowIndex, IConnectedProduct, IDigitalOutputStates, IDisconnect, IEnableState,
        IEncoderCounter, IEndOfMoveMessagesMode, IFirmwareVersionInfo, IGeneralMoveParams, IHardwareInfo, IHome, IHomeParams,
        IIdentify, IJogParams, IKcubeIoTriggerParams, IKcubeMmiLock, IKcubeMmiParams, IKcubePositionTriggerParams,
        ILimitSwitchParamsGetter, ILoadParams, IMove, IMoveAbsoluteParams, IMoveRelativeParams, INotificationRaised,
        IPacketReceived, IPacketWriter, IPersistParams, IPositionCounter, IPowerParams, IRestoreFactoryDefaults, ISettingsProvider,
        IStatusItems, IStatusMode, IStatusRequest, IStop, IUnitConverter, IStepperStatus, IUniversalStatusBits, IVelocityParams
    {
        /// <summary>
        /// Set only in the constructor and never null afterwards; every member below reads its
        /// feature property anew on each call, so nothing is cached here.
        /// </summary>
        private readonly IKst101FeatureGroup _kst101FeatureGroup;

        /// <summary>
        /// The base constructor runs before the null check, so the Device part is already built
        /// when the check throws.
        /// </summary>
        internal Kst101(uint deviceHandle, DeviceInfo deviceInfo, IKst101FeatureGroup kdcFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            if (kdcFeatureGroup == null)
            {
                // The message carries the device id from errorUtilities, the same object handed to
                // the base constructor.
                throw new XADeviceException(errorUtilities.DeviceId, "Object  kdcFeatureGroup cannot be null.");
            }
            _kst101FeatureGroup = kdcFeatureGroup;
        }

        #region ISettingsProvider Implementation
        /// <summary>
        /// Reads the group's SettingsFeature on each access and returns it as the ISettings view.
        /// </summary>
        public ISettings Settings
        {
            get { return _kst101FeatureGroup.SettingsFeature; }
        }
        #endregion

        #region IDisconnect Members
        /// <summary>
        /// Nothing in this class is reset here; the feature group stays referenced after
        /// disconnecting.
        /// </summary>
        public void Disconnect()
        {
            _kst101FeatureGroup.DisconnectFeature.Disconnect();
        }
        #endregion

        #region IPacketWriter Members
        /// <summary>
        /// The buffer goes to the packet writer feature unchanged, with no null or length check in
        /// this class.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _kst101FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }
        #endregion

        #region IHome Members
        /// <summary>
        /// The timeout is handed on as given; how long the call blocks is decided by the home
        /// feature.
        /// </summary>
        public void Home(TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.HomeFeature.Home(waitTimeout);
        }
        #endregion

        #region IIdentify Members
        public void Identify()
        {
            _kst101FeatureGroup.IdentifyFeature.Identify();
        }
        #endregion

        #region IMove Members
        /// <summary>
        /// Program passes an absolute target converted to device units and narrowed to int; the
        /// move feature receives it with the mode and timeout.
        /// </summary>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }
        #endregion

        #region IBowIndex Members
        /// <summary>
        /// Reading takes a wait timeout, and SetBowIndex below takes one as well, unlike most
        /// setters in this class.
        /// </summary>
        public BowIndex GetBowIndex(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.BowIndexFeature.GetBowIndex(waitTimeout);
        }

        public void SetBowIndex(BowIndex newBowIndex, TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.BowIndexFeature.SetBowIndex(newBowIndex, waitTimeout);
        }
        #endregion

        #region IConnectedProduct Members
        /// <summary>
        /// None of the four connected-product members take a timeout, unlike most getters here.
        /// </summary>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _kst101FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _kst101FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Names the product as a string; GetSupportedConnectedProducts below returns the names the
        /// feature offers.
        /// </summary>
        public void SetConnectedProduct(string productName)
        {
            _kst101FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        public IList<string> GetSupportedConnectedProducts()
        {
            return _kst101FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }
        #endregion

        #region IDigitalOutputStates Members
        /// <summary>
        /// Getting waits up to the timeout; SetDigitalOutputStates below takes no timeout.
        /// </summary>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _kst101FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }
        #endregion

        #region IEnableState Members
        /// <summary>
        /// Program calls SetEnableState with Enabled before Home and Move; both directions here
        /// carry a timeout.
        /// </summary>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        public void SetEnableState(EnableState state, TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.EnableStateFeature.SetEnableState(state, waitTimeout);
        }
        #endregion

        #region IEndOfMoveMessagesMode
        /// <summary>
        /// Only a setter exists, so the current mode cannot be read back through this class.
        /// </summary>
        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode)
        {
            _kst101FeatureGroup.EndOfMoveMessagesModeFeature.SetEndOfMoveMessagesMode(mode);
        }
        #endregion

        #region IHomeParams Members
        /// <summary>
        /// Read with a timeout; SetHomeParams passes the whole parameter object without one.
        /// </summary>
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        public void SetHomeParams(HomeParams parameters)
        {
            _kst101FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }
        #endregion

        #region IGeneralMoveParams members
        /// <summary>
        /// The group's property for this is named GeneralMoveParams, without the Feature suffix the
        /// other group properties use.
        /// </summary>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _kst101FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }
        #endregion

        #region IHardwareInfo Members
        /// <summary>
        /// Program reads the part number, serial number, channel count and firmware version from
        /// the returned HardwareInfo.
        /// </summary>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }
        #endregion

        #region IJogParams Members
        /// <summary>
        /// Same shape as the other parameter pairs: the getter waits up to the timeout, and the
        /// setter sends the whole object without one.
        /// </summary>
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        public void SetJogParams(JogParams parameters)
        {
            _kst101FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }
        #endregion

        #region IKcubeIoTriggerParams Members
        /// <summary>
        /// The four Kcube pairs that follow, IO trigger, MMI, MMI lock and position trigger, share
        /// one shape: the getter waits up to the timeout and the setter has none.
        /// </summary>
        public KcubeIoTriggerParams GetKcubeIoTriggerParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.KcubeIoTriggerParamsFeature.GetKcubeIoTriggerParams(waitTimeout);
        }

        public void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters)
        {
            _kst101FeatureGroup.KcubeIoTriggerParamsFeature.SetKcubeIoTriggerParams(parameters);
        }
        #endregion

        #region IKcubeMmiParams Members
        public KcubeMmiParams GetKcubeMmiParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.KcubeMmiParamsFeature.GetKcubeMmiParams(waitTimeout);
        }

        public void SetKcubeMmiParams(KcubeMmiParams parameters)
        {
            _kst101FeatureGroup.KcubeMmiParamsFeature.SetKcubeMmiParams(parameters);
        }
        #endregion

        #region IKcubeMmiLock Members
        /// <summary>
        /// Lock state has its own type, KcubeMmiLockState, separate from the MMI parameters above.
        /// </summary>
        public KcubeMmiLockState GetKcubeMmiLockState(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.KcubeMmiLockFeature.GetKcubeMmiLockState(waitTimeout);
        }

        public void SetKcubeMmiLockState(KcubeMmiLockState lockState)
        {
            _kst101FeatureGroup.KcubeMmiLockFeature.SetKcubeMmiLockState(lockState);
        }
        #endregion

        #region IKcubePositionTriggerParams Members
        public KcubePositionTriggerParams GetKcubePositionTriggerParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.KcubePositionTriggerParamsFeature.GetKcubePositionTriggerParams(waitTimeout);
        }

        public void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters)
        {
            _kst101FeatureGroup.KcubePositionTriggerParamsFeature.SetKcubePositionTriggerParams(parameters);
        }
        #endregion

        #region IFirmwareVersionInfo Members
        /// <summary>
        /// No timeout here, unlike GetHardwareInfo, which also reports a firmware version.
        /// </summary>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _kst101FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }
        #endregion

        #region ILimitSwitchParamsGetter Members
        /// <summary>
        /// Getter only, so limit switch parameters cannot be changed through this class.
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }
        #endregion


        #region ILoadParams
        /// <summary>
        /// Takes no argument or timeout; which parameters are loaded is left to the load feature.
        /// </summary>
        public void LoadParams()
        {
            _kst101FeatureGroup.LoadParamsFeature.LoadParams();
        }
        #endregion

        #region IMoveAbsoluteParams Members
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _kst101FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }
        #endregion

        #region IMoveRelativeParams Members
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _kst101FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }
        #endregion

        #region INotificationRaised Members
        /// <summary>
        /// Subscribe receives this device along with the handler, while Unsubscribe receives only
        /// the handler; no delegate is stored in this class.
        /// </summary>
        public event System.EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add { _kst101FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            remove { _kst101FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }
        #endregion

        #region IPacketReceived Members
        /// <summary>
        /// Handlers attach straight to the feature's own PacketReceived event, so no reference to
        /// this device is passed, unlike NotificationRaised above.
        /// </summary>
        public event System.EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add { _kst101FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _kst101FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }
        #endregion

        #region IPersistParams Members
        /// <summary>
        /// The group to persist is chosen by parameterGroupId, and no timeout is given.
        /// </summary>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _kst101FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }
        #endregion

        #region IPositionCounter Members
        /// <summary>
        /// Program reads this after an absolute move and converts it back to physical units for
        /// display.
        /// </summary>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// Sets the counter value with no timeout.
        /// </summary>
        public void SetPositionCounter(int positionCounter)
        {
            _kst101FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }
        #endregion

        #region IPowerParams Members
        /// <summary>
        /// Power parameters follow the same get-with-timeout, set-without pattern.
        /// </summary>
        public PowerParams GetPowerParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.PowerParamsFeature.GetPowerParams(waitTimeout);
        }

        public void SetPowerParams(PowerParams newPowerParams)
        {
            _kst101FeatureGroup.PowerParamsFeature.SetPowerParams(newPowerParams);
        }
        #endregion

        #region IRestoreFactoryDefaults Members
        /// <summary>
        /// Takes no arguments or timeout and returns nothing, so callers get no confirmation from
        /// this class.
        /// </summary>
        public void RestoreFactoryDefaults()
        {
            _kst101FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }
        #endregion

        #region IStatusItems Members
        /// <summary>
        /// Looks up one item by id; GetStatusItems below fetches a range by start index and count.
        /// </summary>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _kst101FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _kst101FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Program asks for all items by passing start 0 and the count from GetStatusItemCount.
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            return _kst101FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
        #endregion

        #region IStatusMode Members
        /// <summary>
        /// Takes the OperatingModes type that Program also passes to OpenDevice.
        /// </summary>
        public void SetStatusMode(OperatingModes mode)
        {
            _kst101FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }
        #endregion

        #region IStatusRequest Members
        /// <summary>
        /// Waits up to the timeout and returns nothing itself.
        /// </summary>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }
        #endregion

        #region IStop Members
        /// <summary>
        /// Mode and timeout pass through together; Program never calls this.
        /// </summary>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            _kst101FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }
        #endregion

        #region IUnitConverter Members
        /// <summary>
        /// Takes a long device value; Program passes the int position counter, which widens without
        /// loss.
        /// </summary>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _kst101FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Returns a long, while Move takes an int, so Program narrows the result with a cast.
        /// </summary>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _kst101FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Program converts its target from this unit; FromDeviceUnitToPhysical names its own unit
        /// in the result.
        /// </summary>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _kst101FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }
        #endregion

        #region IStepperStatus Members
        /// <summary>
        /// Stepper status and the universal status bits below are read by separate calls, each with
        /// its own timeout.
        /// </summary>
        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }
        #endregion

        #region IUniversalStatusBits Members
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }
        #endregion

        #region IVelocityParams Members
        /// <summary>
        /// Velocity parameters follow the same get-with-timeout, set-without pattern.
        /// </summary>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        public void SetVelocityParams(VelocityParams parameters)
        {
            _kst101FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
        #endregion

        #region IEncoderCounter Members
        /// <summary>
        /// Mirrors the position counter pair: an int value, with a timeout only when reading.
        /// </summary>
        public int GetEncoderCounter(TimeSpan waitTimeout)
        {
            return _kst101FeatureGroup.EncoderCounterFeature.GetEncoderCounter(waitTimeout);
        }

        public void SetEncoderCounter(int newEncoderCounter)
        {
            _kst101FeatureGroup.EncoderCounterFeature.SetEncoderCounter(newEncoderCounter);
        }
        #endregion
    }
}

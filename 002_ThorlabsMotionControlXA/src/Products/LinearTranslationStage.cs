/*
 * Exposes one device object whose declared members all forward to a feature held in an injected
 * ILinearTranslationStageFeatureGroup, with no device logic here beyond a null check. Construction
 * passes the handle, device info, native device and error utilities to Device first, then rejects
 * a null group with an XADeviceException carrying the device id. The group is stored once and read
 * on every call, so each member reaches its feature at call time. Compared with Kst201 it adds
 * button, potentiometer and calibration members, leaves out the bow index, trigger, MMI, counter
 * and power members, and declares only the limit switch getter.
 */
namespace Thorlabs.MotionControl.XA.Products
{
    using System;
    using System.Collections.Generic;
    using DeviceFeatures;
    using Private;
    using Private.Products;


    /// <summary>
    /// Sealed, so the interfaces listed here, each backed by a feature on
    /// ILinearTranslationStageFeatureGroup, are what this type adds on top of Device.
    /// </summary>
    public sealed class LinearTranslationStage : Device, IButtonParams, ICalibration, IConnectedProduct, IDisconnect, IEnableState, IFirmwareVersionInfo, IGeneralMoveParams,
        IHardwareInfo, IHome, IHomeParams, IIdentify, IJogParams, ILimitSwitchParamsGetter, ILoadParams, IMove, IMoveAbsoluteParams,
        IMoveRelativeParams, INotificationRaised, IPacketReceived, IPacketWriter, IPersistParams, IPotentiometerParams,
        ISettingsProvider, IStatusItems, IStatusMode, IStatusRequest, IStepperStatus, IStop, IUnitConverter, IUniversalStatusBits, IVelocityParams
    {
        /// <summary>
        /// Assigned once after the constructor's null check, which is why the forwarding members
        /// below dereference it directly; the features read from it are not checked here.
        /// </summary>
        private readonly ILinearTranslationStageFeatureGroup _linearTranslationStageFeatureGroup;


        /// <summary>
        /// The base constructor runs before this body, so Device is already initialised when the
        /// group check throws; being internal, instances are built only inside this assembly.
        /// </summary>
        internal LinearTranslationStage(uint deviceHandle, DeviceInfo deviceInfo, ILinearTranslationStageFeatureGroup kdcFeatureGroup,
            INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // Rejecting a null group here lets every later member skip the check, and the
            // exception carries the device id from errorUtilities so the failure names the device.
            if (kdcFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  kdcFeatureGroup cannot be null.");
            }
            _linearTranslationStageFeatureGroup = kdcFeatureGroup;
        }

        #region ISettingsProvider Implementation

        /// <summary>
        /// No copy or wrapper is made at this level; each read returns whatever the group's
        /// SettingsFeature yields.
        /// </summary>
        public ISettings Settings
        {
            get { return _linearTranslationStageFeatureGroup.SettingsFeature; }
        }

        #endregion

        #region IPacketWriter Members
        /// <summary>
        /// The buffer goes on untouched with no null or length check, so validation of the raw
        /// bytes is up to PacketWriterFeature.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _linearTranslationStageFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }
        #endregion

        #region IHome Members
        public void Home(TimeSpan waitTimeout)
        {
            _linearTranslationStageFeatureGroup.HomeFeature.Home(waitTimeout);
        }
        #endregion

        #region IIdentify Members
        public void Identify()
        {
            _linearTranslationStageFeatureGroup.IdentifyFeature.Identify();
        }
        #endregion

        #region IMove Members
        /// <summary>
        /// moveType, parameter and the timeout reach MoveFeature unchanged; how parameter is read
        /// for each MoveMode is decided there.
        /// </summary>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            _linearTranslationStageFeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }
        #endregion

        #region IConnectedProduct Members
        /// <summary>
        /// IConnectedProduct is served in two regions, the info getter and setter here and
        /// SetConnectedProduct and GetSupportedConnectedProducts further down, all through the same
        /// ConnectedProductFeature.
        /// </summary>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _linearTranslationStageFeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _linearTranslationStageFeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }
        #endregion

        #region IDisconnect Members
        public void Disconnect()
        {
            _linearTranslationStageFeatureGroup.DisconnectFeature.Disconnect();
        }
        #endregion

        #region IButtonParams Members
        public ButtonParams GetButtonParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.ButtonParamsFeature.GetButtonParams(waitTimeout);
        }

        /// <summary>
        /// Forwards only the new values with no timeout, as every other setter in this class does
        /// apart from SetEnableState.
        /// </summary>
        public void SetButtonParams(ButtonParams parameters)
        {
            _linearTranslationStageFeatureGroup.ButtonParamsFeature.SetButtonParams(parameters);
        }
        #endregion

        #region IJogParams Members
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        public void SetJogParams(JogParams parameters)
        {
            _linearTranslationStageFeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }
        #endregion

        #region ILimitSwitchParamsGetter Members
        /// <summary>
        /// Only the getter side of the limit switch split is implemented, so this class declares no
        /// member that writes these parameters.
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }
        #endregion

        #region ILoadParams Members
        public void LoadParams()
        {
            _linearTranslationStageFeatureGroup.LoadParamsFeature.LoadParams();
        }
        #endregion

        #region IMoveAbsoluteParams Members
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _linearTranslationStageFeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }
        #endregion

        #region IMoveRelativeParams Members
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _linearTranslationStageFeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }
        #endregion

        #region IFirmwareVersionInfo Members
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _linearTranslationStageFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }
        #endregion

        #region IHardwareInfo Members
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }
        #endregion

        #region IEnableState
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// The parameter is named verificationWaitTimeout here, but it is passed to the feature in
        /// the same position as Kst201's waitTimeout; its use is decided by EnableStateFeature.
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            _linearTranslationStageFeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }
        #endregion

        #region IHomeParams Members
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        public void SetHomeParams(HomeParams parameters)
        {
            _linearTranslationStageFeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }
        #endregion

        #region IGeneralMoveParams members
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _linearTranslationStageFeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }
        #endregion

        #region INotificationRaised Members

        public event System.EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // The device itself is handed to the subscription feature with the handler, while
            // removal passes only the handler, so the feature has to match subscriptions by
            // handler alone.
            add { _linearTranslationStageFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            remove { _linearTranslationStageFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }

        #endregion

        #region IPacketReceived Members

        public event System.EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers are attached directly to the feature's own event, so they are held by
            // PacketReceivedFeature rather than by this object.
            add { _linearTranslationStageFeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _linearTranslationStageFeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }

        #endregion

        #region IPersistParams Members

        /// <summary>
        /// Scoped by a ParameterGroupId, unlike LoadParams above, which takes no arguments.
        /// </summary>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _linearTranslationStageFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }
        #endregion

        #region IPotentiometerParams Members
        /// <summary>
        /// Potentiometer parameters, like button parameters, appear in this class but not in
        /// Kst201.
        /// </summary>
        public PotentiometerParams GetPotentiometerParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.PotentiometerParamsFeature.GetPotentiometerParams(waitTimeout);
        }

        public void SetPotentiometerParams(PotentiometerParams parameters)
        {
            _linearTranslationStageFeatureGroup.PotentiometerParamsFeature.SetPotentiometerParams(parameters);
        }
        #endregion

        #region IConnectedProduct Members
        public void SetConnectedProduct(string productName)
        {
            _linearTranslationStageFeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        public IList<string> GetSupportedConnectedProducts()
        {
            return _linearTranslationStageFeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }
        #endregion

        #region IStatusItems Members
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _linearTranslationStageFeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _linearTranslationStageFeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// startIndex and numberOfItems pass through without bounds checks, so how an empty or
        /// out-of-range request is answered depends on StatusItemFeature; GetStatusItemCount gives
        /// the count to page against.
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            return _linearTranslationStageFeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
        #endregion

        #region IStatusMode Members
        public void SetStatusMode(OperatingModes mode)
        {
            _linearTranslationStageFeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }
        #endregion

        #region IStatusRequest Members
        public void RequestStatus(TimeSpan waitTimeout)
        {
            _linearTranslationStageFeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }
        #endregion

        #region IStop Members
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            _linearTranslationStageFeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }
        #endregion

        #region IUnitConverter Members
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _linearTranslationStageFeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// The returned long is in device units; all three converter members share one
        /// UnitConverterFeature, and GetPreferredPhysicalUnit returns a Unit of the type accepted
        /// here.
        /// </summary>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _linearTranslationStageFeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _linearTranslationStageFeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }
        #endregion

        #region IStepperStatus Members
        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }
        #endregion

        #region IUniversalStatusBits Members
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }
        #endregion

        #region IVelocityParams Members
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _linearTranslationStageFeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        public void SetVelocityParams(VelocityParams parameters)
        {
            _linearTranslationStageFeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
        #endregion

        #region ICalibration Members
        /// <summary>
        /// Activate and Deactivate take no timeout and return nothing, so a caller that needs the
        /// outcome reads it back with GetCalibrationState.
        /// </summary>
        public void Activate()
        {
            _linearTranslationStageFeatureGroup.CalibrationFeature.Activate();
        }

        public void Deactivate()
        {
            _linearTranslationStageFeatureGroup.CalibrationFeature.Deactivate();
        }

        /// <summary>
        /// Unlike most getters here it takes no waitTimeout, so no timeout is passed down for this
        /// read.
        /// </summary>
        public CalibrationState GetCalibrationState()
        {
            return _linearTranslationStageFeatureGroup.CalibrationFeature.GetCalibrationState();
        }
        #endregion
    }
}

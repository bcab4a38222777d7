using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;
using System;
using System.Collections.Generic;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Class implementing the functions for RENBEVIK::Kbd101 and RENBEVIK::Kbd101Pm.
    /// </summary>
    public sealed class Kbd101 : Device,
        IConnectedProduct,
        ICurrentLoopParams,
        IDigitalOutputStates,
        IDisconnect,
        IEnableState,
        IEndOfMoveMessagesMode,
        IFirmwareVersionInfo,
        IIdentify,
        IGeneralMoveParams,
        IHardwareInfo,
        IHome,
        IHomeParams,
        IJogParams,
        IKcubeMmiParams,
        IKcubePositionTriggerParams,
        IKcubeIoTriggerParams,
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
        IRestoreFactoryDefaults,
        IRichResponse,
        ISettingsProvider,
        IStageAxisParams,
        IStatusItems,
        IStatusMode,
        IStatusRequest,
        IStop,
        ITrackSettleParams,
        IUnitConverter,
        IUniversalStatus,
        IUniversalStatusBits,
        IVelocityParams
    {
        /// <summary>
        /// Every public member of this class forwards to this group, so it is set once in the
        /// constructor and never replaced for the life of the object.
        /// </summary>
        private readonly IKbd101FeatureGroup _kbd101FeatureGroup;

        /// <summary>
        /// Only code inside this assembly can create the device, which keeps the feature group and
        /// native handle paired with the matching base class state.
        /// </summary>
        internal Kbd101(
                uint deviceHandle, 
                DeviceInfo deviceInfo,
                IKbd101FeatureGroup kbdFeatureGroup,
                INativeDeviceBase nativeDevice,
                IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // The check runs after the base constructor, so a null group still fails here before
            // any member could forward to it and hit a null reference later.
            if (kbdFeatureGroup == null)
            {
                // The error is raised as a device exception tagged with the device id, not as an
                // ArgumentNullException, so callers catch one exception type for construction
                // faults.
                throw new XADeviceException(errorUtilities.DeviceId, "Object  kbdFeatureGroup cannot be null.");
            }
            _kbd101FeatureGroup = kbdFeatureGroup;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public ISettings Settings
        {
            // The settings object belongs to the feature group; each read returns that same
            // feature rather than a copy.
            get { return _kbd101FeatureGroup.SettingsFeature; }
        }

        /// <summary>
        /// Writes the bytes.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void WriteBytes(byte[] buffer)
        {
            // Raw bytes go straight to the packet writer with no checks in this class, so framing
            // and length rules are those of the writer feature.
            _kbd101FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        #region RENBEVIK::Kbd101::IHome
        /// <summary>
        /// Returns the device to its zero reference position known as Home.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Home(TimeSpan waitTimeout)
        {
            // Blocking and timeout handling live in the home feature; this class adds no waiting
            // of its own.
            _kbd101FeatureGroup.HomeFeature.Home(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IHome

        #region RENBEVIK::Kbd101::IIdentify
        /// <summary>
        /// Causes the device to identify itself, usually by flashing its activity lights.
        /// </summary>
        public void Identify()
        {
            _kbd101FeatureGroup.IdentifyFeature.Identify();
        }
        #endregion RENBEVIK::Kbd101::IIdentify

        #region RENBEVIK::Kbd101::IMove
        /// <summary>
        /// Initiates the move - absolute, relative, jog, etc, according to passed parameter
        /// </summary>
        /// <param name="moveType">Move Type</param>
        /// <param name="parameter">parameter: position (absolute, or relative), or move direction</param>
        /// <param name="waitTimeout">The amount of time to wait for the move to finish (not to begin!).  Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        { _kbd101FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout); }
        #endregion RENBEVIK::Kbd101::IMove

        #region RENBEVIK::Kbd101::IConnectedProduct
        /// <summary>
        /// Returns the product that is currently connected to the host device.
        /// </summary>
        /// <returns>
        /// Information about the connected product.
        /// </returns>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            // This reads what the feature holds and takes no timeout, unlike most getters here
            // that wait on the device.
            return _kbd101FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        /// <summary>
        /// Sets the product information of the connected product.
        /// </summary>
        /// <param name="productInfo">Product information to set.</param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _kbd101FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Sets the serial number, product id string and product name string
        /// that identify the product connected to the hosting KCube or TCube.  This method alters the firmware's
        /// real time behaviour according to the nominated product's parameter set (if any).
        /// </summary>
        /// <param name="productName">The name of the product to connect.</param>
        public void SetConnectedProduct(string productName)
        {
            // The name is passed through unchanged; GetSupportedConnectedProducts lists the names
            // the feature offers.
            _kbd101FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        /// <summary>
        /// Gets the supported connected products for the device.
        /// </summary>
        /// <returns>
        /// The list of product names which can be connected to the device.
        /// </returns>
        public IList<string> GetSupportedConnectedProducts()
        {
            return _kbd101FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }

        #endregion RENBEVIK::Kbd101::IConnectedProduct

        #region RENBEVIK::Kbd101::ICurrentLoopParams
        /// <summary>
        /// For the given scenario, UNPUBLISHED Sets the 'current loop parameters' of a KST/DRV device.
        /// </summary>
        /// <param name="scenario">Defines which of the supported scenario's to set.</param>
        /// <param name="parameters">The new 'current loop parameter'.</param>
        public void SetCurrentLoopParams(CurrentLoopScenario scenario, CurrentLoopParams parameters)
        {
            // Each scenario holds its own loop parameters, so setting one scenario leaves the
            // others as they were.
            _kbd101FeatureGroup.CurrentLoopParamsFeature.SetCurrentLoopParams(scenario, parameters);
        }

        /// <summary>
        /// For the given scenario, UNPUBLISHED Gets the 'current loop parameters'.
        /// </summary>
        /// <param name="scenario">Defines which of the supported scenario's to get.</param>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The current 'current loop parameter'.
        /// </returns>
        public CurrentLoopParams GetCurrentLoopParams(CurrentLoopScenario scenario, TimeSpan waitTimeout)
        {
            // The scenario picks which stored set is fetched; the timeout bounds the wait for the
            // reply.
            return _kbd101FeatureGroup.CurrentLoopParamsFeature.GetCurrentLoopParams(scenario, waitTimeout);
        }

        #endregion RENBEVIK::Kbd101::ICurrentLoopParams

        #region RENBEVIK::Kbd101::IDigitalOutputStates
        /// <summary>
        /// Gets the digital output bits.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The current digital output states at the time the underlying request is completed.
        /// </returns>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// Sets the digital output bits. The set of digital IOs operates asynchronously and this method does not
        /// block.
        /// </summary>
        /// <param name="digitalOutputStates">The states of the 4 digital outputs. Only the lowest four bits on the byte are used.
        /// Each bit corresponds to the desired signal status of the output at the Y904 pin header.
        /// (i.e. OP1=1 corresponds to output pin #1 being high).</param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            // Unlike the getter, this takes no timeout and returns without waiting for the device
            // to confirm.
            _kbd101FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        #endregion RENBEVIK::Kbd101::IDigitalOutputStates

        #region RENBEVIK::Kbd101::IDisconnect
        /// <summary>
        /// Sends the MGMSG_MOD_SET_CONNECTED message to the device to disconnect it from the host.
        /// </summary>
        public void Disconnect()
        {
            // After this call the device is detached from the host; later calls on this object
            // depend on the feature group's handling of a disconnected device.
            _kbd101FeatureGroup.DisconnectFeature.Disconnect();
        }
        #endregion RENBEVIK::Kbd101::IDisconnect

        #region RENBEVIK::Kbd101::IEndOfMoveMessagesMode
        /// <summary>
        /// Sets the end of move message mode.
        /// </summary>
        /// <param name="mode">End of move messaging mode.</param>
        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode)
        { _kbd101FeatureGroup.EndOfMoveMessagesModeFeature.SetEndOfMoveMessagesMode(mode); }
        #endregion RENBEVIK::Kbd101::IEndOfMoveMessagesMode

        #region RENBEVIK::Kbd101::IJogParams
        /// <summary>
        /// Requests the values of jog related parameters from the device.  Jogging moves the stage by a discrete amount
        /// when jog buttons are pressed on the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// JogParams
        /// </returns>
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            // Jog settings come from the device, so the timeout bounds how long the reply may
            // take.
            return _kbd101FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        /// <summary>
        /// Sets the jog related parameters.  For example, if stepSize and reverseStepSize are probably a similar value,
        /// but could be different if required.
        /// </summary>
        /// <param name="parameters">
        /// Jog parameters to set.
        /// </param>
        public void SetJogParams(JogParams parameters)
        {
            _kbd101FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IJogParams

        #region RENBEVIK::Kbd101::IKcubeMmiParams
        /// <summary>
        /// Requests the MMI parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// KcubeMmiParams
        /// </returns>
        public KcubeMmiParams GetKcubeMmiParams(TimeSpan waitTimeout)
        {
            // MMI settings are read from the device and bounded by the timeout.
            return _kbd101FeatureGroup.KcubeMmiParamsFeature.GetKcubeMmiParams(waitTimeout);
        }

        /// <summary>
        /// Sets MMI parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubeMmiParams(KcubeMmiParams parameters)
        {
            _kbd101FeatureGroup.KcubeMmiParamsFeature.SetKcubeMmiParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IKcubeMmiParams

        #region RENBEVIK::Kbd101::IKcubePositionTriggerParams
        /// <summary>
        /// Requests the kcube position trigger parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Position trigger parameters
        /// </returns>
        public KcubePositionTriggerParams GetKcubePositionTriggerParams(TimeSpan waitTimeout)
        {
            // Position trigger settings are read from the device and bounded by the timeout.
            return _kbd101FeatureGroup.KcubePositionTriggerParamsFeature.GetKcubePositionTriggerParams(waitTimeout);
        }

        /// <summary>
        /// Sets the kcube position trigger parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters)
        {
            _kbd101FeatureGroup.KcubePositionTriggerParamsFeature.SetKcubePositionTriggerParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IKcubePositionTriggerParams

        #region RENBEVIK::Kbd101::IKcubeIoTriggerParams
        /// <summary>
        /// Requests the kcube IO trigger parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// KcubeIoTriggerParams
        /// </returns>
        public KcubeIoTriggerParams GetKcubeIoTriggerParams(TimeSpan waitTimeout)
        {
            // IO trigger settings are kept apart from the position trigger settings and are read
            // by their own request.
            return _kbd101FeatureGroup.KcubeIoTriggerParamsFeature.GetKcubeIoTriggerParams(waitTimeout);
        }

        /// <summary>
        /// Sets the kcube IO trigger parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters)
        {
            _kbd101FeatureGroup.KcubeIoTriggerParamsFeature.SetKcubeIoTriggerParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IKcubeIoTriggerParams

        #region RENBEVIK::Kbd101::ILimitSwitchParamsGetter
        /// <summary>
        /// Retrieve limit switch parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// LimitSwitchParams
        /// </returns>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            // This class only reads limit switch settings; it implements no setter for them.
            return _kbd101FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::ILimitSwitchParamsGetter

        #region RENBEVIK::Kbd101::ILoadParams
        /// <summary>
        /// Reloads operating parameters from the internal storage of the device.
        /// </summary>
        public void LoadParams()
        {
            // This replaces the working parameters with those held in device storage, so settings
            // not yet persisted are lost.
            _kbd101FeatureGroup.LoadParamsFeature.LoadParams();
        }
        #endregion RENBEVIK::Kbd101::ILoadParams

        #region RENBEVIK::Kbd101::IMotorOutputParams
        /// <summary>
        /// Gets the motor output parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Motor output parameters.
        /// </returns>
        public MotorOutputParams GetMotorOutputParams(TimeSpan waitTimeout)
        {
            // Motor output settings are read from the device and bounded by the timeout.
            return _kbd101FeatureGroup.MotorOutputParamsFeature.GetMotorOutputParams(waitTimeout);
        }

        /// <summary>
        /// Sets the motor output parameters.
        /// </summary>
        /// <param name="parameters">
        /// Motor output parameters.
        /// </param>
        public void SetMotorOutputParams(MotorOutputParams parameters)
        {
            _kbd101FeatureGroup.MotorOutputParamsFeature.SetMotorOutputParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IMotorOutputParams

        #region RENBEVIK::Kbd101::IMove
        #region RENBEVIK::Kbd101::IMoveAbsoluteParams
        /// <summary>
        /// Gets the absolute move parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Absolute Move Parameters.
        /// </returns>
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            // The absolute and relative move parameters are stored apart; reading one does not
            // refresh the other.
            return _kbd101FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        /// <summary>
        /// Sets the absolute move parameters.
        /// </summary>
        /// <param name="parameters">
        /// Absolute move parameters.
        /// </param>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            // These parameters shape a later absolute move; they do not start one.
            _kbd101FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IMoveAbsoluteParams

        #region RENBEVIK::Kbd101::IMoveRelativeParams
        /// <summary>
        /// Gets the relative move parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Relative move parameters.
        /// </returns>
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the relative move parameters.
        /// </summary>
        /// <param name="parameters">
        /// Relative move parameters.
        /// </param>
        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            // These parameters shape a later relative move; they do not start one.
            _kbd101FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IMoveRelativeParams
        #endregion RENBEVIK::Kbd101::IMove

        #region RENBEVIK::Kbd101::IFirmwareVersionInfo
        /// <summary>
        /// Gets the firmware version information.
        /// </summary>
        /// <returns>
        /// Firmware version info.
        /// </returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        { return _kbd101FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo(); }
        #endregion RENBEVIK::Kbd101::IFirmwareVersionInfo

        #region RENBEVIK::Kbd101::IHardwareInfo
        /// <summary>
        /// Gets the hardware information.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Hardware information.
        /// </returns>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            // Hardware details are requested from the device, so the call may block up to the
            // timeout.
            return _kbd101FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IHardwareInfo

        #region RENBEVIK::Kbd101::IEnableState
        /// <summary>
        /// Requests the stage enable status.  (i.e. When a stage is Disabled, the motor current is no longer being maintained continuously.)
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Channel enable state.
        /// </returns>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// Sets the enable state.  (i.e. When a stage is Disabled, the motor current is no longer being maintained continuously.)
        /// </summary>
        /// <param name="state">The state to enable or disable the device.</param>
        /// <param name="verificationWaitTimeout">
        /// Use this to be sure the state is set before continuing. After sending the state request, the device will return a packet indicating the state is as expected.
        /// </param>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            // The timeout only bounds the wait for the device to confirm the new state; the state
            // is sent either way.
            _kbd101FeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IEnableState

        #region RENBEVIK::Kbd101::IHomeParams
        /// <summary>
        /// Gets home parameters. These parameters dictate how the home method works.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Home parameters.
        /// </returns>
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// Sets home parameters. These parameters dictate how the home method works.
        /// </summary>
        /// <param name="parameters">
        /// Home parameters.
        /// </param>
        public void SetHomeParams(HomeParams parameters)
        {
            // These parameters change how Home behaves; set them before calling Home.
            _kbd101FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IHomeParams

        #region RENBEVIK::Kbd101::IGeneralMoveParams
        /// <summary>
        /// Retrieves the general move parameters of the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// General move parameters.
        /// </returns>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            // The member is named GeneralMoveParams, without the Feature suffix its neighbours
            // have, but it is used in the same way.
            return _kbd101FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        /// <summary>
        /// Sets the general move parameters of the device.
        /// </summary>
        /// <param name="parameters">
        /// General move parameters.
        /// </param>
        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _kbd101FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IGeneralMoveParams

        #region RENBEVIK::Kbd101::INotificationRaised
        /// <summary>
        /// Occurs when the device generates a notification event.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add
            {
                // Subscribing passes this device as the sender, so handlers receive the public
                // device object rather than the inner feature.
                _kbd101FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            }
            remove
            {
                // Removal passes only the handler, so the same delegate instance that was added
                // must be given.
                _kbd101FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
            }
        }
        #endregion RENBEVIK::Kbd101::INotificationRaised

        #region RENBEVIK::Kbd101::IPacketReceived
        /// <summary>
        /// Raised when a message is received from a device.
        /// <para />
        /// This is a more generalized version of NotificationRaised in that it also includes messages that would not be routed to the
        /// NotificationRaised event.
        /// </summary>
        ///
        /// <value>
        /// Set this field with a new EventHandler instance to register for notifications.
        /// </value>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // These are plain add and remove calls on the feature's event, so handlers are held by
            // the feature, not by this object.
            add { _kbd101FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _kbd101FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }
        #endregion RENBEVIK::Kbd101::IPacketReceived

        #region RENBEVIK::Kbd101::IPersistParams
        /// <summary>
        /// Persists operating parameters to the internal storage of the device.
        /// </summary>
        /// <param name="parameterGroupId">parameter group id specifying which parameters are to be persisted (e.g.ALL)</param>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // The group id picks which parameters are written to storage; anything outside the
            // group stays unsaved.
            _kbd101FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }
        #endregion RENBEVIK::Kbd101::IPersistParams

        #region RENBEVIK::Kbd101::IPositionCounter
        /// <summary>
        /// Gets the current reading of an inbuilt position counter.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish. Pass Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// PositionCounter in Device Units.
        /// </returns>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            // The value is in device units; FromDeviceUnitToPhysical converts it to a physical
            // value.
            return _kbd101FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// Sets the position counter of the device.
        /// </summary>
        /// <param name="positionCounter">
        /// Position counter (device units) to set.
        /// </param>
        public void SetPositionCounter(int positionCounter)
        {
            // This sets the counter's reading; it does not move the stage.
            _kbd101FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }
        #endregion RENBEVIK::Kbd101::IPositionCounter

        #region RENBEVIK::Kbd101::IPositionLoopParams
        /// <summary>
        /// For the given scenario, UNPUBLISHED Sets the 'position loop parameters' of a KST/DRV device.
        /// </summary>
        /// <param name="scenario">Defines which of the supported scenario's to set.</param>
        /// <param name="parameters">The new 'position loop parameter'.</param>
        public void SetPositionLoopParams(PositionLoopScenario scenario, PositionLoopParams parameters)
        {
            // Loop settings are kept per scenario, as with the current loop parameters.
            _kbd101FeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(scenario, parameters);
        }

        /// <summary>
        /// For the given scenario, UNPUBLISHED Gets the 'position loop parameters'.
        /// </summary>
        /// <param name="scenario">Defines which of the supported scenario's to get.</param>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The current 'position loop parameter'.
        /// </returns>
        public PositionLoopParams GetPositionLoopParams(PositionLoopScenario scenario, TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(scenario, waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IPositionLoopParams

        #region RENBEVIK::Kbd101::IRestoreFactoryDefaults

        /// <summary>
        /// Restores all settings associated with the device back to factory defaults.
        /// </summary>
        public void RestoreFactoryDefaults()
        {
            // This resets every stored setting; any earlier persisted values are replaced.
            _kbd101FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        #endregion RENBEVIK::Kbd101::IRestoreFactoryDefaults

        #region RENBEVIK::Kbd101::IRichResponse
        /// <summary>
        /// Returns the rich response fields and bits received by the most recent async report from the device.
        /// </summary>
        /// <returns>
        /// The rich response field and its bits.
        /// </returns>
        public RichResponse GetRichResponse()
        {
            // This returns what the last async report held and sends no request, so it can be
            // stale.
            return _kbd101FeatureGroup.RichResponseFeature.GetRichResponse();
        }
        #endregion RENBEVIK::Kbd101::IRichResponse

        #region RENBEVIK::Kbd101::IStatusRequest
        /// <summary>
        /// Sends a request for status from the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            // This asks the device for fresh status; the status item getters then return the
            // newest values received.
            _kbd101FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IStatusRequest

        #region RENBEVIK::Kbd101::IStatusItems
        /// <summary>
        /// Gets a dynamic status item.
        /// </summary>
        /// <param name="statusItemId">The dynamic status item identifier.</param>
        /// <returns>
        /// A copy of the most recently received status item associated with the specified identifier.
        /// </returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            // The item returned is a copy, so changing it does not affect the stored status.
            return _kbd101FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>
        /// Gets the number of status items available from a device.
        /// </summary>
        /// <returns>
        /// The number of status items that currently exist on the device.
        /// </returns>
        public int GetStatusItemCount()
        {
            return _kbd101FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Gets a collection of copies of the most recent status items on the device.
        /// </summary>
        /// <param name="startIndex">
        /// The zero-based index of the first requested item.
        /// </param>
        /// <param name="numberOfItems">
        /// The maximum number of items to return.
        /// </param>
        /// <returns>
        /// The most recent status items.
        /// </returns>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // numberOfItems is an upper bound, so fewer items may be returned near the end of the
            // list.
            return _kbd101FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
        #endregion RENBEVIK::Kbd101::IStatusItems

        #region RENBEVIK::Kbd101::IStatusMode
        /// <summary>
        /// Selects whether the GetStatus* methods will poll the device or return the most recently
        /// recorded internal values.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetStatusMode(OperatingModes mode)
        {
            // The mode chooses between polling and cached values for the status getters called
            // after it.
            _kbd101FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }
        #endregion RENBEVIK::Kbd101::IStatusMode

        #region RENBEVIK::Kbd101::IStop
        /// <summary>
        /// Initiates a move stop.
        /// </summary>
        /// <param name="mode">The mode with which to stop.</param>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            // The stop mode is passed through; the timeout bounds the wait for the stop to finish.
            _kbd101FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IStop

        #region RENBEVIK::Kbd101::IStageAxisParams
        /// <summary>
        /// Gets the stage axis parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The stage axis parameters.
        /// </returns>
        public StageAxisParams GetStageAxisParams(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.StageAxisParamsFeature.GetStageAxisParams(waitTimeout);
        }

        /// <summary>
        /// Sets the stage axis parameters.
        /// </summary>
        /// <param name="parameters">
        /// The stage axis parameters.
        /// </param>
        public void SetStageAxisParams(StageAxisParams parameters)
        {
            // Stage axis settings are written as a whole object.
            _kbd101FeatureGroup.StageAxisParamsFeature.SetStageAxisParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IStageAxisParams

        #region RENBEVIK::Kbd101::ITrackSettleParams
        /// <summary>
        /// Gets the track settle parameters of the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Track settle parameters of the device.
        /// </returns>
        public TrackSettleParams GetTrackSettleParams(TimeSpan waitTimeout)
        {
            return _kbd101FeatureGroup.TrackSettleParamsFeature.GetTrackSettleParams(waitTimeout);
        }

        /// <summary>
        /// Sets the track settle parameters of the device.
        /// </summary>
        /// <param name="parameters">
        /// Track settle parameters of the device.
        /// </param>
        public void SetTrackSettleParams(TrackSettleParams parameters)
        {
            // Track settle settings are written as a whole object.
            _kbd101FeatureGroup.TrackSettleParamsFeature.SetTrackSettleParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::ITrackSettleParams

        #region RENBEVIK::Kbd101::IUnitConverter
        /// <summary>
        /// Converts a device specific value to a real world physical value.
        /// </summary>
        /// <param name="scaleType">Type of the scale.</param>
        /// <param name="deviceValue">The device value.</param>
        /// <returns>
        /// <see cref="Thorlabs.MotionControl.XA.Private.Products.UnitConversionResult" />
        /// </returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            // The scale type chooses the conversion, so the same device value gives different
            // results for position, velocity or acceleration scales.
            return _kbd101FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Converts a physical value to a device specific value.
        /// </summary>
        /// <param name="scaleType">The scale type.</param>
        /// <param name="unit">The physical unit.</param>
        /// <param name="physicalValue">The physical value.</param>
        /// <returns>
        /// The device specific value in closest matching units to the physical value given the scale type.
        /// </returns>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // The result is the closest device value, so a round trip back to physical units may
            // not give the exact input.
            return _kbd101FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Gets the preferred physical unit given a scale type.
        /// </summary>
        /// <param name="scaleType">The scale type.</param>
        /// <returns>
        /// The most preferred unit type. Default if none was specified.
        /// </returns>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            // A default unit is returned when no unit is preferred for the scale type.
            return _kbd101FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }
        #endregion RENBEVIK::Kbd101::IUnitConverter

        #region RENBEVIK::Kbd101::IUniversalStatus
        /// <summary>
        /// Gets the universal status.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The universal status.
        /// </returns>
        public UniversalStatus GetUniversalStatus(TimeSpan waitTimeout)
        {
            // The timeout bounds the wait for the status reply.
            return _kbd101FeatureGroup.UniversalStatusFeature.GetUniversalStatus(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IUniversalStatus

        #region RENBEVIK::Kbd101::IUniversalStatusBits
        /// <summary>
        /// Gets the since-last-requested status bits.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The backwards compatible, MGStatusBits field.
        /// </returns>
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            // These bits cover the time since the last request, so each call also defines the
            // start of the next window.
            return _kbd101FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }
        #endregion RENBEVIK::Kbd101::IUniversalStatusBits

        #region RENBEVIK::Kbd101::IVelocityParams
        /// <summary>
        /// Requests the values of velocity related parameters from the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Velocity parameters.
        /// </returns>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            // Velocity settings are read from the device and bounded by the timeout.
            return _kbd101FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        /// <summary>
        /// Sets the velocity related parameters.
        /// </summary>
        /// <param name="parameters">Velocity parameters to set.</param>
        public void SetVelocityParams(VelocityParams parameters)
        {
            // Velocity settings are written as a whole object.
            _kbd101FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
        #endregion RENBEVIK::Kbd101::IVelocityParams
    }
    /// <summary>
    /// Class implementing the functions for RENBEVIK::Kdc101 and RENBEVIK::Kdc101Pm.
    /// </summary>
    public sealed class Kdc101 : Device,
        IConnectedProduct,
        IDcPidParams,
        IDigitalOutputStates,
        IDisconnect,
        IEnableState,
        IEndOfMoveMessagesMode,
        IFirmwareVersionInfo,
        IGeneralMoveParams,
        IHardwareInfo,
        IHome,
        IHomeParams,
        IIdentify,
        IJogParams,
        IKcubeMmiParams,
        IKcubePositionTriggerParams,
        IKcubeIoTriggerParams,
        ILimitSwitchParamsGetter,
        ILimitSwitchParamsSetter,
        ILoadParams,
        IMove,
        IMoveAbsoluteParams,
        IMoveRelativeParams,
        INotificationRaised,
        IPacketReceived,
        IPacketWriter,
        IPersistParams,
        IPositionCounter,
        IRestoreFactoryDefaults,
        IRichResponse,
        ISettingsProvider,
        IStatusItems,
        IStatusMode,
        IStatusRequest,
        IStop,
        IUnitConverter,
        IUniversalStatus,
        IUniversalStatusBits,
        IVelocityParams
    {
        /// <summary>
        /// Every public member of this class forwards to this group, so it is set once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly IKdc101FeatureGroup _kdc101FeatureGroup;

        /// <summary>
        /// Only code inside this assembly can create the device; this class matches Kbd101 but adds
        /// DC PID and limit switch setting and drops the loop, motor output, stage axis and track
        /// settle members.
        /// </summary>
        internal Kdc101(
                uint deviceHandle, 
                DeviceInfo deviceInfo,
                IKdc101FeatureGroup kdcFeatureGroup,
                INativeDeviceBase nativeDevice,
                IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // The check runs after the base constructor, so a null group fails here before any
            // member can forward to it.
            if (kdcFeatureGroup == null)
            {
                // The error is raised as a device exception tagged with the device id so callers
                // catch one exception type.
                throw new XADeviceException(errorUtilities.DeviceId, "Object  kdcFeatureGroup cannot be null.");
            }
            _kdc101FeatureGroup = kdcFeatureGroup;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public ISettings Settings
        {
            get { return _kdc101FeatureGroup.SettingsFeature; }
        }

        /// <summary>
        /// Writes the bytes.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void WriteBytes(byte[] buffer)
        {
            // Raw bytes go straight to the packet writer with no checks in this class.
            _kdc101FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        #region RENBEVIK::Kdc101::IHome
        /// <summary>
        /// Returns the device to its zero reference position known as Home.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Home(TimeSpan waitTimeout)
        {
            _kdc101FeatureGroup.HomeFeature.Home(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IHome

        #region RENBEVIK::Kdc101::IIdentify
        /// <summary>
        /// Causes the device to identify itself, usually by flashing its activity lights.
        /// </summary>
        public void Identify()
        {
            _kdc101FeatureGroup.IdentifyFeature.Identify();
        }
        #endregion RENBEVIK::Kdc101::IIdentify

        #region RENBEVIK::Kdc101::IMove
        /// <summary>
        /// Initiates the move - absolute, relative, jog, etc, according to passed parameter
        /// </summary>
        /// <param name="moveType">Type of the move.</param>
        /// <param name="parameter">parameter: position (absolute, or relative), or move direction</param>
        /// <param name="waitTimeout">The amount of time to wait for the move to finish (not to begin!).  Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        { _kdc101FeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout); }
        #endregion RENBEVIK::Kdc101::IMove

        #region RENBEVIK::Kdc101::IConnectedProduct
        /// <summary>
        /// Returns the product that is currently connected to the host device.
        /// </summary>
        /// <returns>
        /// Information about the connected product.
        /// </returns>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _kdc101FeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        /// <summary>
        /// Sets the product information of the connected product.
        /// </summary>
        /// <param name="productInfo">Product information to set.</param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _kdc101FeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Sets the product connected to the hosting device.
        /// </summary>
        /// <param name="productName">The name of the product to connect.</param>
        public void SetConnectedProduct(string productName)
        {
            _kdc101FeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        /// <summary>
        /// Gets the supported connected products for the device.
        /// </summary>
        /// <returns>
        /// The list of product names which can be connected to the device.
        /// </returns>
        public IList<string> GetSupportedConnectedProducts()
        {
            return _kdc101FeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }
        #endregion RENBEVIK::Kdc101::IConnectedProduct

        #region RENBEVIK::Kdc101::IDcPidParams
        /// <summary>
        /// Gets the DC/PID parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// DC/PID params.
        /// </returns>
        public DcPidParams GetDcPidParams(TimeSpan waitTimeout)
        {
            // PID gains are read from the device, so the call may block up to the timeout.
            return _kdc101FeatureGroup.DcPidParamsFeature.GetDcPidParams(waitTimeout);
        }

        /// <summary>
        /// Sets the DC/PID parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void SetDcPidParams(DcPidParams parameters)
        {
            // The new gains take effect on the device; use PersistParams to keep them in storage.
            _kdc101FeatureGroup.DcPidParamsFeature.SetDcPidParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IDcPidParams

        #region RENBEVIK::Kdc101::IDigitalOutputStates
        /// <summary>
        /// Gets the digital output bits.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The current digital output states at the time the underlying request is completed.
        /// </returns>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// Sets the digital output bits. The set of digital IOs operates asynchronously and this method does not
        /// block.
        /// </summary>
        /// <param name="digitalOutputStates">The states of the 4 digital outputs. Only the lowest four bits on the byte are used.
        /// Each bit corresponds to the desired signal status of the output at the Y904 pin header.
        /// (i.e. OP1=1 corresponds to output pin #1 being high).</param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _kdc101FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }
        #endregion RENBEVIK::Kdc101::IDigitalOutputStates

        #region RENBEVIK::Kdc101::IDisconnect
        /// <summary>
        /// Sends the MGMSG_MOD_SET_CONNECTED message to the device to disconnect it from the host.
        /// </summary>
        public void Disconnect()
        {
            _kdc101FeatureGroup.DisconnectFeature.Disconnect();
        }
        #endregion RENBEVIK::Kdc101::IDisconnect

        #region RENBEVIK::Kdc101::IEndOfMoveMessagesMode
        /// <summary>
        /// Sets the end of move message mode.
        /// </summary>
        /// <param name="mode">End of move messaging mode.</param>
        public void SetEndOfMoveMessagesMode(EndOfMoveMessageMode mode)
        { _kdc101FeatureGroup.EndOfMoveMessagesModeFeature.SetEndOfMoveMessagesMode(mode); }
        #endregion RENBEVIK::Kdc101::IEndOfMoveMessagesMode

        #region RENBEVIK::Kdc101::IJogParams
        /// <summary>
        /// Requests the values of jog related parameters from the device.  Jogging moves the stage by a discrete amount
        /// when jog buttons are pressed on the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// JogParams
        /// </returns>
        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        /// <summary>
        /// Sets the jog related parameters.  For example, if stepSize and reverseStepSize are probably a similar value,
        /// but could be different if required.
        /// </summary>
        /// <param name="parameters">
        /// Jog parameters to set.
        /// </param>
        public void SetJogParams(JogParams parameters)
        {
            _kdc101FeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IJogParams

        #region RENBEVIK::Kdc101::IKcubeMmiParams
        /// <summary>
        /// Requests the MMI parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// KcubeMmiParams
        /// </returns>
        public KcubeMmiParams GetKcubeMmiParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.KcubeMmiParamsFeature.GetKcubeMmiParams(waitTimeout);
        }

        /// <summary>
        /// Sets MMI parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubeMmiParams(KcubeMmiParams parameters)
        {
            _kdc101FeatureGroup.KcubeMmiParamsFeature.SetKcubeMmiParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IKcubeMmiParams

        #region RENBEVIK::Kdc101::IKcubePositionTriggerParams
        /// <summary>
        /// Requests the kcube position trigger parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Position trigger parameters
        /// </returns>
        public KcubePositionTriggerParams GetKcubePositionTriggerParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.KcubePositionTriggerParamsFeature.GetKcubePositionTriggerParams(waitTimeout);
        }

        /// <summary>
        /// Sets the kcube position trigger parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubePositionTriggerParams(KcubePositionTriggerParams parameters)
        {
            _kdc101FeatureGroup.KcubePositionTriggerParamsFeature.SetKcubePositionTriggerParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IKcubePositionTriggerParams

        #region RENBEVIK::Kdc101::IKcubeIoTriggerParams
        /// <summary>
        /// Requests the kcube IO trigger parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// KcubeIoTriggerParams
        /// </returns>
        public KcubeIoTriggerParams GetKcubeIoTriggerParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.KcubeIoTriggerParamsFeature.GetKcubeIoTriggerParams(waitTimeout);
        }

        /// <summary>
        /// Sets the kcube IO trigger parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetKcubeIoTriggerParams(KcubeIoTriggerParams parameters)
        {
            _kdc101FeatureGroup.KcubeIoTriggerParamsFeature.SetKcubeIoTriggerParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IKcubeIoTriggerParams

        #region RENBEVIK::Kdc101::ILimitSwitchParamsGetter
        /// <summary>
        /// Retrieve limit switch parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// LimitSwitchParams
        /// </returns>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::ILimitSwitchParamsGetter

        #region RENBEVIK::Kdc101::ILimitSwitchParamsSetter
        /// <summary>
        /// Sets the limit switch parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void SetLimitSwitchParams(LimitSwitchParams parameters)
        {
            // This class can write limit switch settings, which Kbd101 cannot.
            _kdc101FeatureGroup.LimitSwitchParamsSetterFeature.SetLimitSwitchParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::ILimitSwitchParamsSetter

        #region RENBEVIK::Kdc101::ILoadParams
        /// <summary>
        /// Reloads operating parameters from the internal storage of the device.
        /// </summary>
        public void LoadParams()
        {
            // This replaces the working parameters with those in device storage, losing settings
            // not yet persisted.
            _kdc101FeatureGroup.LoadParamsFeature.LoadParams();
        }
        #endregion RENBEVIK::Kdc101::ILoadParams

        #region RENBEVIK::Kdc101::IMove
        #region RENBEVIK::Kdc101::IMoveAbsoluteParams
        /// <summary>
        /// Gets the absolute move parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Absolute Move Parameters.
        /// </returns>
        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        /// <summary>
        /// Sets the absolute move parameters.
        /// </summary>
        /// <param name="parameters">
        /// Absolute move parameters.
        /// </param>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _kdc101FeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IMoveAbsoluteParams

        #region RENBEVIK::Kdc101::IMoveRelativeParams
        /// <summary>
        /// Gets the relative move parameters.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Relative move parameters.
        /// </returns>
        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the relative move parameters.
        /// </summary>
        /// <param name="parameters">
        /// Relative move parameters.
        /// </param>
        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _kdc101FeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IMoveRelativeParams
        #endregion RENBEVIK::Kdc101::IMove

        #region RENBEVIK::Kdc101::IFirmwareVersionInfo
        /// <summary>
        /// Gets the firmware version information.
        /// </summary>
        /// <returns>
        /// Firmware version info.
        /// </returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        { return _kdc101FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo(); }
        #endregion RENBEVIK::Kdc101::IFirmwareVersionInfo

        #region RENBEVIK::Kdc101::IHardwareInfo
        /// <summary>
        /// Gets the hardware information.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Hardware information.
        /// </returns>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IHardwareInfo

        #region RENBEVIK::Kdc101::IEnableState
        /// <summary>
        /// Requests the stage enable status.  (i.e. When a stage is Disabled, the motor current is no longer being maintained continuously.)
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Channel enable state.
        /// </returns>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// Sets the enable state.  (i.e. When a stage is Disabled, the motor current is no longer being maintained continuously.)
        /// </summary>
        /// <param name="state">The state to enable or disable the device.</param>
        /// <param name="verificationWaitTimeout">
        /// Use this to be sure the state is set before continuing. After sending the state request, the device will return a packet indicating the state is as expected.
        /// </param>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            // The timeout only bounds the wait for the device to confirm the state.
            _kdc101FeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IEnableState

        #region RENBEVIK::Kdc101::IHomeParams
        /// <summary>
        /// Gets home parameters. These parameters dictate how the home method works.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Home parameters.
        /// </returns>
        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// Sets home parameters. These parameters dictate how the home method works.
        /// </summary>
        /// <param name="parameters">
        /// Home parameters.
        /// </param>
        public void SetHomeParams(HomeParams parameters)
        {
            _kdc101FeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IHomeParams

        #region RENBEVIK::Kdc101::IGeneralMoveParams
        /// <summary>
        /// Retrieves the general move parameters of the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// General move parameters.
        /// </returns>
        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        /// <summary>
        /// Sets the general move parameters of the device.
        /// </summary>
        /// <param name="parameters">
        /// General move parameters.
        /// </param>
        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _kdc101FeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IGeneralMoveParams

        #region RENBEVIK::Kdc101::INotificationRaised
        /// <summary>
        /// Occurs when the device generates a notification event.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add
            {
                // Subscribing passes this device as the sender, so handlers receive the public
                // device object.
                _kdc101FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            }
            remove
            {
                // Removal needs the same delegate instance that was added.
                _kdc101FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
            }
        }
        #endregion RENBEVIK::Kdc101::INotificationRaised

        #region RENBEVIK::Kdc101::IPacketReceived
        /// <summary>
        /// Raised when a message is received from a device.
        /// <para />
        /// This is a more generalized version of NotificationRaised in that it also includes messages that would not be routed to the
        /// NotificationRaised event.
        /// </summary>
        ///
        /// <value>
        /// Set this field with a new EventHandler instance to register for notifications.
        /// </value>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers are held by the feature's event, not by this object.
            add { _kdc101FeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _kdc101FeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }
        #endregion RENBEVIK::Kdc101::IPacketReceived

        #region RENBEVIK::Kdc101::IPersistParams
        /// <summary>
        /// Persists operating parameters to the internal storage of the device.
        /// </summary>
        /// <param name="parameterGroupId">parameter group id specifying which parameters are to be persisted (e.g.ALL)</param>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _kdc101FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }
        #endregion RENBEVIK::Kdc101::IPersistParams

        #region RENBEVIK::Kdc101::IPositionCounter
        /// <summary>
        /// Gets the current reading of an inbuilt position counter.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish. Pass Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// PositionCounter in Device Units.
        /// </returns>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// Sets the position counter of the device.
        /// </summary>
        /// <param name="positionCounter">
        /// Position counter (device units) to set.
        /// </param>
        public void SetPositionCounter(int positionCounter)
        {
            _kdc101FeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }
        #endregion RENBEVIK::Kdc101::IPositionCounter

        #region RENBEVIK::Kdc101::IRestoreFactoryDefaults

        /// <summary>
        /// Restores all settings associated with the device back to factory defaults.
        /// </summary>
        public void RestoreFactoryDefaults()
        {
            _kdc101FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        #endregion RENBEVIK::Kdc101::IRestoreFactoryDefaults

        #region RENBEVIK::Kdc101::IRichResponse
        /// <summary>
        /// Returns the rich response fields and bits received by the most recent async report from the device.
        /// </summary>
        /// <returns>
        /// The rich response field and its bits.
        /// </returns>
        public RichResponse GetRichResponse()
        {
            // This returns the last async report's data and sends no request, so it can be stale.
            return _kdc101FeatureGroup.RichResponseFeature.GetRichResponse();
        }
        #endregion RENBEVIK::Kdc101::IRichResponse

        #region RENBEVIK::Kdc101::IStatusItems
        /// <summary>
        /// Gets a dynamic status item.
        /// </summary>
        /// <param name="statusItemId">The dynamic status item identifier.</param>
        /// <returns>
        /// A copy of the most recently received status item associated with the specified identifier.
        /// </returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            // The item returned is a copy of the stored status.
            return _kdc101FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>
        /// Gets the number of status items available from a device.
        /// </summary>
        /// <returns>
        /// The number of status items that currently exist on the device.
        /// </returns>
        public int GetStatusItemCount()
        {
            return _kdc101FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Gets a collection of copies of the most recent status items on the device.
        /// </summary>
        /// <param name="startIndex">
        /// The zero-based index of the first requested item.
        /// </param>
        /// <param name="numberOfItems">
        /// The maximum number of items to return.
        /// </param>
        /// <returns>
        /// The most recent status items.
        /// </returns>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // numberOfItems is an upper bound; fewer items may come back.
            return _kdc101FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }
        #endregion RENBEVIK::Kdc101::IStatusItems

        #region RENBEVIK::Kdc101::IStatusMode
        /// <summary>
        /// Selects whether the GetStatus* methods will poll the device or return the most recently
        /// recorded internal values.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetStatusMode(OperatingModes mode)
        {
            // The mode chooses between polling and cached values for the status getters called
            // after it.
            _kdc101FeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }
        #endregion RENBEVIK::Kdc101::IStatusMode

        #region RENBEVIK::Kdc101::IStatusRequest
        /// <summary>
        /// Sends a request for status from the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            _kdc101FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IStatusRequest

        #region RENBEVIK::Kdc101::IStop
        /// <summary>
        /// Initiates a move stop.
        /// </summary>
        /// <param name="mode">The mode with which to stop.</param>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            _kdc101FeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IStop

        #region RENBEVIK::Kdc101::IUnitConverter
        /// <summary>
        /// Converts a device specific value to a real world physical value.
        /// </summary>
        /// <param name="scaleType">Type of the scale.</param>
        /// <param name="deviceValue">The device value.</param>
        /// <returns>
        /// <see cref="Thorlabs.MotionControl.XA.Private.Products.UnitConversionResult" />
        /// </returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _kdc101FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Converts a physical value to a device specific value.
        /// </summary>
        /// <param name="scaleType">The scale type.</param>
        /// <param name="unit">The physical unit.</param>
        /// <param name="physicalValue">The physical value.</param>
        /// <returns>
        /// The device specific value in closest matching units to the physical value given the scale type.
        /// </returns>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // The result is the closest device value, so a round trip may not return the exact
            // input.
            return _kdc101FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Gets the preferred physical unit given a scale type.
        /// </summary>
        /// <param name="scaleType">The scale type.</param>
        /// <returns>
        /// The most preferred unit type. Default if none was specified.
        /// </returns>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _kdc101FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }
        #endregion RENBEVIK::Kdc101::IUnitConverter

        #region RENBEVIK::Kdc101::IUniversalStatus
        /// <summary>
        /// Gets the universal status.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The universal status.
        /// </returns>
        public UniversalStatus GetUniversalStatus(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.UniversalStatusFeature.GetUniversalStatus(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IUniversalStatus

        #region RENBEVIK::Kdc101::IUniversalStatusBits
        /// <summary>
        /// Gets the since-last-requested status bits.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// The backwards compatible, MGStatusBits field.
        /// </returns>
        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            // These bits cover the time since the last request, so each call also starts the next
            // window.
            return _kdc101FeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }
        #endregion RENBEVIK::Kdc101::IUniversalStatusBits

        #region RENBEVIK::Kdc101::IVelocityParams
        /// <summary>
        /// Requests the values of velocity related parameters from the device.
        /// </summary>
        /// <param name="waitTimeout">Amount of time to wait to finish.. Timeout.InfiniteTimeSpan to wait indefinitely.</param>
        /// <returns>
        /// Velocity parameters.
        /// </returns>
        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _kdc101FeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        /// <summary>
        /// Sets the velocity related parameters.
        /// </summary>
        /// <param name="parameters">Velocity parameters to set.</param>
        public void SetVelocityParams(VelocityParams parameters)
        {
            _kdc101FeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }
        #endregion RENBEVIK::Kdc101::IVelocityParams
    }
}

namespace Thorlabs.MotionControl.XA.Products
{
    using DeviceFeatures;

    /// <summary>
    /// A generic wrapper class for control of one channel of a Thorlabs BSC20XV4 Controller.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Each instance of this class is initialised by passing the serial number of the physical connected device. In addition, 
    /// the Channel ID associated with the specific channel (1-3) must be passed in the constructor.
    /// </para>
    /// </remarks>
    public sealed class Bsc20xv4LogicalChannel :
        Device, IAdcInputs, IBowIndex, IConnectedProduct, IDigitalOutputStates, IDisconnect,
        IEnableState, IEncoderCounter, IFirmwareVersionInfo, IGeneralMoveParams,
        IHardwareInfo, IHome, IHomeParams, IIdentify, IJogParams, IStepperLoopParams, IJoystickParams, ILimitSwitchParamsGetter,
        ILimitSwitchParamsSetter, ILoadParams, IMove, IMoveAbsoluteParams, IMoveRelativeParams, INoFlashProgramming,
        INotificationRaised, IPacketReceived, IPacketWriter, IPersistParams, IPositionCounter, IPowerParams, ISettingsProvider, IRichResponse,
        ISetActuatorType, IStatusItems, IStatusMode, IStatusRequest, IStop, IUnitConverter, IStepperStatus, IUniversalStatusBits,
        IVelocityParams, IYesFlashProgramming
    {
        /// <summary>
        /// Every public member delegates to a feature object on this group, so the group is the
        /// single owner of the channel's behaviour. It is fixed at construction and never replaced,
        /// which lets calls skip a null check on it.
        /// </summary>
        private readonly Private.Products.IBsc20xv4LogicalChannelFeatureGroup _bsc20xv4LogicalChannelFeatureGroup;
        internal Bsc20xv4LogicalChannel(uint deviceHandle, DeviceInfo deviceInfo, Private.Products.IBsc20xv4LogicalChannelFeatureGroup bsc20xv4LogicalChannelFeatureGroup,
            Private.INativeDeviceBase nativeDevice, Private.IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // The group is checked here, before any member can run. A null group would otherwise
            // surface only later, as a NullReferenceException on the first delegated call, with no
            // device id attached.
            if (bsc20xv4LogicalChannelFeatureGroup == null)
            {
                // This throws XADeviceException rather than ArgumentNullException so callers see
                // the same exception type and device id as other device errors. errorUtilities is
                // dereferenced here, so a null errorUtilities turns this path into a
                // NullReferenceException instead.
                throw new XADeviceException(errorUtilities.DeviceId, "Object  bsc20xv4LogicalChannelFeatureGroup cannot be null.");
            }
            // Assigned only after the check, so a constructed instance always holds a non-null
            // group.
            _bsc20xv4LogicalChannelFeatureGroup = bsc20xv4LogicalChannelFeatureGroup;
        }

        /// <summary>
        /// Gets the device settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public ISettings Settings { get { return _bsc20xv4LogicalChannelFeatureGroup.SettingsFeature; } }

        /// <summary>
        /// Writes the data to the serial port.
        /// </summary>
        /// <param name="buffer">
        /// The data byte[] to be written.
        /// </param>
        /// <remarks>
        /// Converts the data into a meassage and writes them to the serial port.
        /// </remarks>
        public void WriteBytes(byte[] buffer)
        {
            // Bytes go straight to the packet writer feature with no validation or framing at this
            // level. Callers must supply a complete, correctly formed packet for this channel.
            _bsc20xv4LogicalChannelFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>
        /// Gets the adc inputs.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns><see cref="AdcInputs" /> containing AdcInput1 and AdcInput2 status.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public AdcInputs GetAdcInputs(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.AdcInputsFeature.GetAdcInputs(waitTimeout);
        }

        /// <summary>
        /// Homes a specific channel.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public void Home(System.TimeSpan waitTimeout)
        {
            // This blocks for up to waitTimeout. The documented contract is that a negative
            // timeout other than InfiniteTimeSpan throws ArgumentOutOfRangeException, and a device
            // timeout throws XADeviceException.
            _bsc20xv4LogicalChannelFeatureGroup.HomeFeature.Home(waitTimeout);
        }

        /// <summary>
        /// Identifies the device.
        /// </summary>
        public void Identify()
        {
            _bsc20xv4LogicalChannelFeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>
        /// Moves a specific channel.
        /// </summary>
        /// <param name="moveType">
        /// Whether a move relative <see cref="MoveMode.Relative"/>, move absolute <see cref="MoveMode.Absolute"/>,
        /// or short move jog <see cref="MoveMode.Jog"/> is required.
        /// </param>
        /// <param name="parameter">
        /// Relative move Absolute move Short jog (MOT_LONG_JOG or MOT_SHORT_JOG).
        /// </param>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public void Move(MoveMode moveType, int parameter, System.TimeSpan waitTimeout)
        {
            // The meaning and units of parameter depend on moveType: a relative distance, an
            // absolute position, or a jog selector. All are passed through unchanged as an int in
            // device units. FromPhysicalToDeviceUnit returns long, so its result must fit in int
            // before being passed here.
            _bsc20xv4LogicalChannelFeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }

        /// <summary>
        /// Gets the connected product information for a specified bay.
        /// </summary>
        /// <remark>
        /// The controller must be in a non-operational state for the connected product information to be sent to the controller. See <see cref="IEnableState" />.
        /// </remark>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _bsc20xv4LogicalChannelFeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        /// <summary>
        /// Sets the connected product information for a specified bay.
        /// </summary>
        /// <remark>
        /// The controller must be in a non-operational state for the connected product information to be sent to the controller. See <see cref="IEnableState" />.
        /// </remark>
        ///<param name="productInfo">
        /// The product information.
        /// </param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            // Per the remarks, this only takes effect while the controller is non-operational.
            // Disable the channel through SetEnableState before calling it.
            _bsc20xv4LogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        /// <summary>
        /// Gets the digital output states.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> The digital output states.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public DigitalOutputStates GetDigitalOutputStates(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// Sets the digital output states.
        /// </summary>
        /// <param name="digitalOutputStates">
        /// If the output bit is set to 1, the output is high (close to 5V), else the output should be low (close to 0V).
        /// </param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bsc20xv4LogicalChannelFeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>
        /// Initiates a disconnection from the device.
        /// </summary>
        public void Disconnect()
        {
            _bsc20xv4LogicalChannelFeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>
        /// Gets the enable state.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// The <see cref="EnableState" />.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public EnableState GetEnableState(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// Sends the no flash programming.
        /// </summary>
        public void SendNoFlashProgramming()
        {
            _bsc20xv4LogicalChannelFeatureGroup.NoFlashProgrammingFeature.SendNoFlashProgramming();
        }

        /// <summary>
        /// Sends the yes flash programming.
        /// </summary>
        public void SendYesFlashProgramming()
        {
            _bsc20xv4LogicalChannelFeatureGroup.YesFlashProgrammingFeature.SendYesFlashProgramming();
        }

        /// <summary>
        /// Sets the enable state.
        /// </summary>
        /// <param name="state">
        /// The <see cref="EnableState" />.
        /// </param>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public void SetEnableState(EnableState state, System.TimeSpan waitTimeout)
        {
            // Disabling the channel through this call is the documented precondition for changing
            // connected product information.
            _bsc20xv4LogicalChannelFeatureGroup.EnableStateFeature.SetEnableState(state, waitTimeout);
        }

        /// <summary>
        /// Gets the general move params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Movement Direction The movement lock time.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public GeneralMoveParams GetGeneralMoveParams(System.TimeSpan waitTimeout)
        {
            // The feature property here is named GeneralMoveParams, without the Feature suffix
            // used by the other members. It is still the general move params feature object.
            return _bsc20xv4LogicalChannelFeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        /// <summary>
        /// Sets the general move params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            // Unlike the getter, the setter takes no timeout, so no wait for a device response is
            // expressed at this level.
            _bsc20xv4LogicalChannelFeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }

        /// <summary>
        /// Gets the firmware version info.
        /// </summary>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bsc20xv4LogicalChannelFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>
        /// Gets the hardware info.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// Returns the hardware info
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public HardwareInfo GetHardwareInfo(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>
        /// Gets the home params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the home parameter values.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public HomeParams GetHomeParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the home params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetHomeParams(HomeParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }

        /// <summary>
        /// Gets the jog params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the jog step size, jog mode, jog position velocity, jog stop mode.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public JogParams GetJogParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        /// <summary>
        /// Sets the jog params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetJogParams(JogParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }

        /// <summary>
        /// Gets the loop params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the step percentage.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public StepperLoopParams GetStepperLoopParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.StepperLoopParamsFeature.GetStepperLoopParams(waitTimeout);
        }

        /// <summary>
        /// Sets the loop params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetStepperLoopParams(StepperLoopParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.StepperLoopParamsFeature.SetStepperLoopParams(parameters);
        }

        /// <summary>
        /// Gets the joystick params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the direction sense, joystick mode, high velocity, low velocity.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public JoystickParams GetJoystickParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.JoystickParamsFeature.GetJoystickParams(waitTimeout);
        }

        /// <summary>
        /// Sets the joystick params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetJoystickParams(JoystickParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.JoystickParamsFeature.SetJoystickParams(parameters);
        }

        /// <summary>
        /// Gets the limit switch params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the limit switch configuration.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public LimitSwitchParams GetLimitSwitchParams(System.TimeSpan waitTimeout)
        {
            // Limit switch params are read and written through two separate features, a getter and
            // a setter. These match the split interfaces ILimitSwitchParamsGetter and
            // ILimitSwitchParamsSetter.
            return _bsc20xv4LogicalChannelFeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }

        /// <summary>
        /// Sets the limit switch params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetLimitSwitchParams(LimitSwitchParams parameters)
        {
            // Writes go through the setter feature, not the getter feature used by
            // GetLimitSwitchParams.
            _bsc20xv4LogicalChannelFeatureGroup.LimitSwitchParamsSetterFeature.SetLimitSwitchParams(parameters);
        }

        /// <summary>
        /// Load the device channel settings.
        /// </summary>
        /// <remarks>This command is required to set this instance of the DeviceManagerCLI to use the connected devices as per the supplied
        /// configuration, otherwise the default settings will be used. </remarks>
        public void LoadParams()
        {
            // Per the remarks, default settings are used unless this is called. Call it before
            // relying on configured settings for this channel.
            _bsc20xv4LogicalChannelFeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Gets the move absolute parameters.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the absolute distance.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public MoveAbsoluteParams GetMoveAbsoluteParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        /// <summary>
        /// Sets the move absolute params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }

        /// <summary>
        /// Gets the move relative params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the relative distance.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public MoveRelativeParams GetMoveRelativeParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        /// <summary>
        /// Sets the move relative params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }

        /// <summary>
        /// Event raised when a notification is issued.
        /// </summary>
        public event System.EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // The subscription feature receives this instance as well as the handler.
            // Notifications can then be raised with this channel as the sender rather than the
            // feature object.
            add { _bsc20xv4LogicalChannelFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            // Unsubscribe takes only the handler, so removal matches by handler alone. Removing a
            // handler that was never added is left to the feature's own behaviour.
            remove { _bsc20xv4LogicalChannelFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }

        /// <summary>
        /// Event raised when a packet is received.
        /// </summary>
        public event System.EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // Handlers are attached directly to the feature's event, so the sender seen by
            // handlers is whatever the feature passes, not necessarily this channel. This differs
            // from NotificationRaised above.
            add { _bsc20xv4LogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            // Removal must pass the same delegate instance that was added, by normal C# event
            // semantics. Otherwise the handler stays attached to the feature.
            remove { _bsc20xv4LogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }

        /// <summary>
        /// Persists the product settings.
        /// </summary>
        /// <param name="parameterGroupId">
        /// The <see cref="ParameterGroupId" />.
        /// </param>
        /// <remarks>
        /// Setting product defaults from the current product settings.
        /// </remarks>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // Per the remarks, this makes the current settings of the given group into the product
            // defaults. Only the group selected by parameterGroupId is affected.
            _bsc20xv4LogicalChannelFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>The position.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public int GetPositionCounter(System.TimeSpan waitTimeout)
        {
            // The position counter is in device units. Convert it with FromDeviceUnitToPhysical
            // using the distance scale type.
            return _bsc20xv4LogicalChannelFeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="positionCounter">The position.</param>
        public void SetPositionCounter(int positionCounter)
        {
            // This only sets the counter's value and does not move the motor. It shifts the
            // reference for later absolute moves.
            _bsc20xv4LogicalChannelFeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }

        /// <summary>
        /// Sets the connected product string for a specified bay.
        /// </summary>
        /// <param name="productName">The product string name.<remarks>
        /// The controller must be in a non-operational state for the connected product information to be sent to the controller. See <see cref="IEnableState.SetEnableState" />.
        /// </remarks></param>
        public void SetConnectedProduct(string productName)
        {
            // The same non-operational precondition applies here. The name is expected to be one
            // of the entries from GetSupportedConnectedProducts.
            _bsc20xv4LogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        /// <summary>
        /// Gets the supported connected products.
        /// </summary>
        /// <returns>List of supported connected products for a device.</returns>
        public System.Collections.Generic.IList<string> GetSupportedConnectedProducts()
        {
            return _bsc20xv4LogicalChannelFeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }

        /// <summary>
        /// Gets the rich response.
        /// </summary>
        ///<returns>
        /// A <see cref="RichResponse"/>.
        /// </returns>
        public RichResponse GetRichResponse()
        {
            return _bsc20xv4LogicalChannelFeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>
        /// Sets the actuator type.
        /// </summary>
        /// <param name="actuatorType">Type of the actuator - <see cref="DeviceUnitConverterUnits,ActuatorType"/>.</param>
        public void SetActuatorType(int actuatorType)
        {
            // The actuator type is passed as a raw int with no range check here. Unit conversion
            // results may depend on the actuator type that is set.
            _bsc20xv4LogicalChannelFeatureGroup.SetActuatorTypeFeature.SetActuatorType(actuatorType);
        }

        /// <summary>
        /// Gets the status item.
        /// </summary>
        /// <param name="statusItemId">The status item id.</param>
        /// <returns>
        /// Status item requested.
        /// </returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>
        /// Gets the status item count.
        /// </summary>
        /// <returns>
        /// Count of status items available.
        /// </returns>
        public int GetStatusItemCount()
        {
            return _bsc20xv4LogicalChannelFeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Gets the status items.
        /// </summary>
        /// <param name="startIndex">Index of the start.</param>
        /// <param name="numberOfItems">The number of items.</param>
        /// <returns>
        /// A list of status items.
        /// </returns>
        public System.Collections.Generic.IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // No bounds check is made on startIndex or numberOfItems at this level. Use
            // GetStatusItemCount to keep the range within the available items.
            return _bsc20xv4LogicalChannelFeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        /// <summary>
        /// Sets the mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetStatusMode(OperatingModes mode)
        {
            _bsc20xv4LogicalChannelFeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }

        /// <summary>
        /// Resumes the status message and event subsystem.
        /// </summary>
        /// <param name="waitTimeout">The time duration to wait for a response from the device. Must be a valid positive timespan or Timeout.InfiniteTimeSpan. <remarks>
        /// Once suspended this exception will cause the device, and any associated device objects / resources, to become invalidated.
        /// </remarks></param>
        public void RequestStatus(System.TimeSpan waitTimeout)
        {
            // Per the parameter remarks, this resumes the status message and event subsystem.
            // Status members may rely on it having been called.
            _bsc20xv4LogicalChannelFeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>
        /// Stops the specified channel after pending or current command.
        /// </summary>
        /// <param name="mode"><see cref="StopMode"/></param>
        /// <param name="waitTimeout"> The <see cref="System.TimeSpan"/> to wait for the response. Must be a valid positive <see cref="System.TimeSpan"/> or <see cref="System.Threading.Timeout"/>.InfiniteTimeSpan. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the <paramref name="waitTimeout"/> <see cref="System.TimeSpan"/> is less than  <see cref="System.TimeSpan.Zero"/> and not  <see cref="System.Threading.Timeout"/>.InfiniteTimeSpan</exception>
        /// <exception cref="XADeviceException">Thrown when a timeout error is returned from the device</exception>
        public void Stop(StopMode mode, System.TimeSpan waitTimeout)
        {
            // The stop mode selects how the motion ends. The call waits up to waitTimeout under
            // the same timeout contract as the other blocking members.
            _bsc20xv4LogicalChannelFeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }

        /// <summary>
        /// Converts a Device Value to a <see cref="Unit"/> and <see cref="double"/>
        /// </summary>
        /// <param name="scaleType">The <see cref="ScaleType"/> (Distance,Velocity, Acceleration)</param>
        /// <param name="deviceValue">The device value.</param>
        /// <returns>The <see cref="UnitConversionResult"/></returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            // deviceValue is a long, while the position and encoder counters are int, so any
            // counter value can be passed here directly.
            return _bsc20xv4LogicalChannelFeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Converts a Physical Value to a device unit
        /// </summary>
        /// <param name="scaleType">The <see cref="ScaleType"/> (Distance,Velocity, Acceleration</param>
        /// <param name="unit">The unit of measure (um, nm, deg, mm/s, um/s, rpm, deg/s, um/s/s etc)</param>
        /// <param name="physicalValue">The physical value.</param>
        /// <returns>The Long device unit value</returns>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // The result is a long in device units. For example, a 10 mm distance on an axis with
            // 1000 device units per mm yields 10000.
            return _bsc20xv4LogicalChannelFeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Gets the preferred physical unit.
        /// </summary>
        /// <param name="scaleType">The <see cref="ScaleType"/> (Distance,Velocity, Acceleration</param>
        /// <returns>The preferred unit e.g. nm, device units, etc, <see cref="Unit"/></returns>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            // Returns the unit this channel prefers for the given scale type. Use it to choose the
            // unit argument for FromPhysicalToDeviceUnit.
            return _bsc20xv4LogicalChannelFeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// Gets the stepper status.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// Returns the stepper status parameters.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public StepperStatus GetStepperStatus(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }

        /// <summary>
        /// Gets the status bits.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// Returns the signed bits.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public UniversalStatusBits GetUniversalStatusBits(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }

        /// <summary>
        /// Gets the velocity params.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the acceleration and max velocity.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public VelocityParams GetVelocityParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        /// <summary>
        /// Sets the velocity params.
        /// </summary>
        /// <param name="parameters"> The parameters.</param>
        public void SetVelocityParams(VelocityParams parameters)
        {
            _bsc20xv4LogicalChannelFeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }

        /// <summary>
        /// Gets the encoder counter.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns> 
        /// Returns the encoder count.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public int GetEncoderCounter(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.EncoderCounterFeature.GetEncoderCounter(waitTimeout);
        }

        /// <summary>
        /// Sets the encoder counter.
        /// </summary>
        /// <param name="newEncoderCounter">The new encoder counter.</param>
        public void SetEncoderCounter(int newEncoderCounter)
        {
            // This sets only the encoder count. The position counter is held separately and is not
            // changed.
            _bsc20xv4LogicalChannelFeatureGroup.EncoderCounterFeature.SetEncoderCounter(newEncoderCounter);
        }

        /// <summary>
        /// Gets the bow index.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// Bow index.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public BowIndex GetBowIndex(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.BowIndexFeature.GetBowIndex(waitTimeout);
        }

        /// <summary>
        /// Sets the bow index.
        /// </summary>
        /// <param name="newBowIndex">The new bow index.</param>
        /// <param name="waitTimeout">The time duration to wait for a response from the device. Must be a valid positive timespan or Timeout.InfiniteTimeSpan. <remarks>Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </remarks></param>
        public void SetBowIndex(BowIndex newBowIndex, System.TimeSpan waitTimeout)
        {
            // Unlike most setters on this class, this one takes a timeout and waits for the
            // device's response.
            _bsc20xv4LogicalChannelFeatureGroup.BowIndexFeature.SetBowIndex(newBowIndex, waitTimeout);
        }

        /// <summary>
        /// Gets the power parameters.
        /// </summary>
        /// <param name="waitTimeout">
        /// The <see cref="System.TimeSpan" /> to wait for the response. Must be a valid positive <see cref="System.TimeSpan" /> or <see cref="System.Threading.Timeout" />.InfiniteTimeSpan.
        /// </param>
        /// <returns>
        /// Power params.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the <paramref name="waitTimeout" /> <see cref="System.TimeSpan" /> is less than <see cref="System.TimeSpan.Zero" /> and not <see cref="System.Threading.Timeout" />.InfiniteTimeSpan
        /// </exception>
        /// <exception cref="XADeviceException">
        /// Thrown when a timeout error is returned from the device
        /// </exception>
        public PowerParams GetPowerParams(System.TimeSpan waitTimeout)
        {
            return _bsc20xv4LogicalChannelFeatureGroup.PowerParamsFeature.GetPowerParams(waitTimeout);
        }

        /// <summary>
        /// Sets the power parameters.
        /// </summary>
        /// <param name="newPowerParams">The new power parameters.</param>
        public void SetPowerParams(PowerParams newPowerParams)
        {
            // No timeout is passed, so this call does not express a wait for the device to confirm
            // the new power settings.
            _bsc20xv4LogicalChannelFeatureGroup.PowerParamsFeature.SetPowerParams(newPowerParams);
        }
    }
}

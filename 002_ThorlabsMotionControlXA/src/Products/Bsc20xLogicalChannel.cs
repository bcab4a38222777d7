/*
 * Represents one logical channel of a BSC20x-series controller as a `Device` that exposes many
 * device-feature interfaces through a single object. Every public member forwards to one feature
 * object held by an `IBsc20xLogicalChannelFeatureGroup` supplied at construction. This class holds
 * no device state of its own beyond that group reference. Arguments, return values and exceptions
 * pass between caller and feature unchanged. Behaviour such as timeouts, validation and device I/O
 * therefore lives in the feature objects, and the only order this class needs is that construction
 * succeeds before any member is used.
 */
using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
	/// <summary>
	/// Each interface listed here is met by forwarding to one feature on the group. Adding an
	/// interface means adding its members below and a matching feature on the group interface.
	/// </summary>
	public sealed class Bsc20xLogicalChannel : Device,
		ISettingsProvider,
		IPacketWriter,
		IAdcInputs,
		IHome,
		IIdentify,
		IMove,
		IConnectedProduct,
		IDigitalOutputStates,
		IDisconnect,
		IEnableState,
		INoFlashProgramming,
		IYesFlashProgramming,
		IGeneralMoveParams,
		IFirmwareVersionInfo,
		IHardwareInfo,
		IHomeParams,
		IJogParams,
		IStepperLoopParams,
		IJoystickParams,
		ILimitSwitchParamsGetter,
		ILimitSwitchParamsSetter,
		ILoadParams,
		IMoveAbsoluteParams,
		IMoveRelativeParams,
		INotificationRaised,
		IPacketReceived,
		IPersistParams,
		IPositionCounter,
		IRichResponse,
		IStatusItems,
		IStatusMode,
		IStatusRequest,
		IStop,
		IUnitConverter,
		IStepperStatus,
		IUniversalStatusBits,
		IVelocityParams,
		IEncoderCounter,
		IBowIndex,
		IPowerParams
	{
		/// <summary>
		/// Assigned once in the constructor and never null afterwards, because the constructor
		/// throws instead of storing a null group.
		/// </summary>
		readonly IBsc20xLogicalChannelFeatureGroup _bsc20xLogicalChannelFeatureGroup;

	    /// <summary>
	    /// The base initializer runs before this body. So `Device` has already been built from
	    /// `deviceHandle`, `deviceInfo`, `nativeDevice` and `errorUtilities` by the time the null
	    /// check below can throw.
	    /// </summary>
	    internal Bsc20xLogicalChannel(
                                      UInt32 deviceHandle,
                                      DeviceInfo deviceInfo,
		                              IBsc20xLogicalChannelFeatureGroup bsc20xLogicalChannelFeatureGroup,
                                      INativeDeviceBase nativeDevice,
		                              IDeviceErrorUtilities errorUtilities) : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
		{
		    // Without this check a null group would only fail later, as a `NullReferenceException`
		    // on the first forwarded call. Rejecting it here fails at construction instead.
		    if (bsc20xLogicalChannelFeatureGroup == null)
		    {
		        // Tagging the exception with `errorUtilities.DeviceId` lets the caller tell which
		        // device the failed construction belonged to.
		        throw new XADeviceException(errorUtilities.DeviceId, "Object  bsc20xLogicalChannelFeatureGroup cannot be null.");
		    }

            _bsc20xLogicalChannelFeatureGroup = bsc20xLogicalChannelFeatureGroup;
		}

	    /// <summary>
	    /// Reads `SettingsFeature` from the group on every access rather than caching it, so
	    /// callers get whatever object the group exposes at that moment.
	    /// </summary>
	    public ISettings Settings
	    {
	        get
	        {
                return _bsc20xLogicalChannelFeatureGroup.SettingsFeature;
            }
        }
 
        /// <summary>
        /// The buffer is handed to `PacketWriterFeature` as is. No length or content check happens
        /// in this class.
        /// </summary>
        public void WriteBytes(byte[] buffer)
		{
			_bsc20xLogicalChannelFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>
        /// As with the other getters that take `waitTimeout`, the timeout is passed on unchanged.
        /// This class adds no waiting or retry of its own.
        /// </summary>
        public AdcInputs GetAdcInputs(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.AdcInputsFeature.GetAdcInputs(waitTimeout);
        }

        public void Home(TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.HomeFeature.Home(waitTimeout);
        }

        public void Identify()
        {
            _bsc20xLogicalChannelFeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>
        /// `moveType` and `parameter` are forwarded together without being checked against each
        /// other. How `parameter` is read is left to `MoveFeature`.
        /// </summary>
        public void Move(MoveMode moveType, int parameter, TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.MoveFeature.Move(moveType, parameter, waitTimeout);
        }

        /// <summary>
        /// `ConnectedProductFeature` backs four members: this getter, `SetConnectedProductInfo`,
        /// `SetConnectedProduct` and `GetSupportedConnectedProducts`. Replacing that feature on the
        /// group changes all four.
        /// </summary>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            return _bsc20xLogicalChannelFeatureGroup.ConnectedProductFeature.GetConnectedProductInfo();
        }

        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _bsc20xLogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProductInfo(productInfo);
        }

        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bsc20xLogicalChannelFeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        public void Disconnect()
        {
            _bsc20xLogicalChannelFeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>
        /// Shares `EnableStateFeature` with `SetEnableState` below, so reads and writes of the
        /// enable state go through one object.
        /// </summary>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }       

        /// <summary>
        /// The no-flash and yes-flash commands go through two separate features, not one feature
        /// with a flag.
        /// </summary>
        public void SendNoFlashProgramming()
        {
            _bsc20xLogicalChannelFeatureGroup.NoFlashProgrammingFeature.SendNoFlashProgramming();
        }

        public void SendYesFlashProgramming()
        {
            _bsc20xLogicalChannelFeatureGroup.YesFlashProgrammingFeature.SendYesFlashProgramming();
        }

        /// <summary>
        /// Unlike most setters in this class, this one takes a wait timeout and passes it to the
        /// feature.
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.EnableStateFeature.SetEnableState(state, waitTimeout);
        }

        public GeneralMoveParams GetGeneralMoveParams(TimeSpan waitTimeout)
        {
            // The group member used here is `GeneralMoveParams`, without the `Feature` suffix the
            // other members carry.
            return _bsc20xLogicalChannelFeatureGroup.GeneralMoveParams.GetGeneralMoveParams(waitTimeout);
        }

        public void SetGeneralMoveParams(GeneralMoveParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.GeneralMoveParams.SetGeneralMoveParams(parameters);
        }

        /// <summary>
        /// Takes no timeout, unlike `GetHardwareInfo` below. Any waiting for this call is decided
        /// inside the feature.
        /// </summary>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bsc20xLogicalChannelFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        public HomeParams GetHomeParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.HomeParamsFeature.GetHomeParams(waitTimeout);
        }

        public void SetHomeParams(HomeParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.HomeParamsFeature.SetHomeParams(parameters);
        }

        public JogParams GetJogParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.JogParamsFeature.GetJogParams(waitTimeout);
        }

        public void SetJogParams(JogParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.JogParamsFeature.SetJogParams(parameters);
        }

        public StepperLoopParams GetStepperLoopParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.StepperLoopParamsFeature.GetStepperLoopParams(waitTimeout);
        }

        public void SetStepperLoopParams(StepperLoopParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.StepperLoopParamsFeature.SetStepperLoopParams(parameters);
        }

        public JoystickParams GetJoystickParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.JoystickParamsFeature.GetJoystickParams(waitTimeout);
        }

        public void SetJoystickParams(JoystickParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.JoystickParamsFeature.SetJoystickParams(parameters);
        }

        /// <summary>
        /// The limit-switch getter and setter use two distinct features, matching the separate
        /// `ILimitSwitchParamsGetter` and `ILimitSwitchParamsSetter` interfaces. Either can be
        /// swapped on the group without touching the other.
        /// </summary>
        public LimitSwitchParams GetLimitSwitchParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.LimitSwitchParamsGetterFeature.GetLimitSwitchParams(waitTimeout);
        }

        public void SetLimitSwitchParams(LimitSwitchParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.LimitSwitchParamsSetterFeature.SetLimitSwitchParams(parameters);
        }

        /// <summary>
        /// Takes no parameter-group argument, whereas `PersistParams` below takes a
        /// `ParameterGroupId` and forwards it.
        /// </summary>
        public void LoadParams()
        {
            _bsc20xLogicalChannelFeatureGroup.LoadParamsFeature.LoadParams();
        }

        public MoveAbsoluteParams GetMoveAbsoluteParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.GetMoveAbsoluteParams(waitTimeout);
        }

        public void SetMoveAbsoluteParams(MoveAbsoluteParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.MoveAbsoluteParamsFeature.SetMoveAbsoluteParams(parameters);
        }

        public MoveRelativeParams GetMoveRelativeParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.MoveRelativeParamsFeature.GetMoveRelativeParams(waitTimeout);
        }

        public void SetMoveRelativeParams(MoveRelativeParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.MoveRelativeParamsFeature.SetMoveRelativeParams(parameters);
        }

        /// <summary>
        /// Custom accessors mean this class keeps no delegate list for this event. The feature
        /// stores handlers and raises the event.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add
            {
                // Passes this channel alongside the handler when subscribing.
                _bsc20xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            }
            remove
            {
                // Removal passes only the handler, so the feature must find the subscription from
                // the handler alone.
                _bsc20xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
            }
        }

        /// <summary>
        /// Handlers are attached straight to the feature's own `PacketReceived` event. Unlike
        /// `NotificationRaised`, no reference to this channel is handed over.
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add
            {
                _bsc20xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived += value;
            }
            remove
            {
                _bsc20xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived -= value;
            }
        }

        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _bsc20xLogicalChannelFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>
        /// Getter and setter both use `PositionCounterFeature`. Only the getter takes a wait
        /// timeout.
        /// </summary>
        public int GetPositionCounter(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.PositionCounterFeature.GetPositionCounter(waitTimeout);
        }

        public void SetPositionCounter(int positionCounter)
        {
            _bsc20xLogicalChannelFeatureGroup.PositionCounterFeature.SetPositionCounter(positionCounter);
        }

        public void SetConnectedProduct(String productName)
        {
            _bsc20xLogicalChannelFeatureGroup.ConnectedProductFeature.SetConnectedProduct(productName);
        }

        public IList<string> GetSupportedConnectedProducts()
        {
            return _bsc20xLogicalChannelFeatureGroup.ConnectedProductFeature.GetSupportedConnectedProducts();
        }

        /// <summary>
        /// Takes no timeout and no arguments. Whatever response it returns comes entirely from
        /// `RichResponseFeature`.
        /// </summary>
        public RichResponse GetRichResponse()
        {
            return _bsc20xLogicalChannelFeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>
        /// `GetStatusItem`, `GetStatusItemCount` and `GetStatusItems` all share
        /// `StatusItemFeature`.
        /// </summary>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _bsc20xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _bsc20xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // `startIndex` and `numberOfItems` are not range-checked here. Any bounds check
            // against `GetStatusItemCount` happens in the feature.
            return _bsc20xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        /// <summary>
        /// Setting the status mode and requesting a status update use two different features,
        /// `SetStatusModeFeature` and `StatusRequestFeature`.
        /// </summary>
        public void SetStatusMode(OperatingModes mode)
        {
            _bsc20xLogicalChannelFeatureGroup.SetStatusModeFeature.SetStatusMode(mode);
        }

        public void RequestStatus(TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>
        /// Both the stop mode and the timeout go to `StopFeature` unchanged.
        /// </summary>
        public void Stop(StopMode mode, TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.StopFeature.Stop(mode, waitTimeout);
        }

        /// <summary>
        /// All three unit-conversion members use `UnitConverterFeature`. Device values cross this
        /// boundary as `Int64` in both directions.
        /// </summary>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, Int64 deviceValue)
        {
            return _bsc20xLogicalChannelFeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// The physical value arrives as a `double` with an explicit `Unit`. The conversion to an
        /// `Int64` device value and its rounding happen in the feature.
        /// </summary>
        public Int64 FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _bsc20xLogicalChannelFeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>
        /// Returns the unit the feature prefers for the given `scaleType`. That unit can be passed
        /// back into `FromPhysicalToDeviceUnit`.
        /// </summary>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _bsc20xLogicalChannelFeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// Stepper status and universal status bits come from separate features, each taking its
        /// own wait timeout.
        /// </summary>
        public StepperStatus GetStepperStatus(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.StepperStatusFeature.GetStepperStatus(waitTimeout);
        }

        public UniversalStatusBits GetUniversalStatusBits(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.UniversalStatusBitsFeature.GetUniversalStatusBits(waitTimeout);
        }

        public VelocityParams GetVelocityParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.VelocityParamsFeature.GetVelocityParams(waitTimeout);
        }

        public void SetVelocityParams(VelocityParams parameters)
        {
            _bsc20xLogicalChannelFeatureGroup.VelocityParamsFeature.SetVelocityParams(parameters);
        }

        /// <summary>
        /// Encoder counter reads and writes share `EncoderCounterFeature`. Only the read waits.
        /// </summary>
        public Int32 GetEncoderCounter(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.EncoderCounterFeature.GetEncoderCounter(waitTimeout);
        }

        public void SetEncoderCounter(Int32 newEncoderCounter)
        {
            _bsc20xLogicalChannelFeatureGroup.EncoderCounterFeature.SetEncoderCounter(newEncoderCounter);
        }

        public BowIndex GetBowIndex(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.BowIndexFeature.GetBowIndex(waitTimeout);
        }

        /// <summary>
        /// Like `SetEnableState`, this setter takes a wait timeout and passes it on.
        /// </summary>
        public void SetBowIndex(BowIndex newBowIndex, TimeSpan waitTimeout)
        {
            _bsc20xLogicalChannelFeatureGroup.BowIndexFeature.SetBowIndex(newBowIndex, waitTimeout);
        }

        /// <summary>
        /// Power parameters follow the same pattern as the other parameter pairs: the getter takes
        /// a timeout and the setter does not.
        /// </summary>
        public PowerParams GetPowerParams(TimeSpan waitTimeout)
        {
            return _bsc20xLogicalChannelFeatureGroup.PowerParamsFeature.GetPowerParams(waitTimeout);
        }

        public void SetPowerParams(PowerParams newPowerParams)
        {
            _bsc20xLogicalChannelFeatureGroup.PowerParamsFeature.SetPowerParams(newPowerParams);
        }
    }
}

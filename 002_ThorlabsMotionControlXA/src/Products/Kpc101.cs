using System;
using System.Collections.Generic;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;
using Thorlabs.MotionControl.XA.Piezo;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using IPositionLoopParams = Thorlabs.MotionControl.XA.Piezo.DeviceFeatures.IPositionLoopParams;

namespace Thorlabs.MotionControl.XA.Products
{
    /// <summary>
    /// Facade for one controller: it holds no device state of its own and every member hands the
    /// call straight to a module in the feature group, so behaviour, validation and timeouts all
    /// live in those modules.
    /// </summary>
    public sealed class Kpc101 : Device, IConnectedProduct, IDigitalOutputStates, IDisconnect, IEnableState, IFirmwareVersionInfo, IHardwareInfo, IIdentify, IKcubeMmiLock, IKpcIoSettingsParams, IKpcMmiParams, IKpcIoTriggerParams, ILoadParams, IMaxTravel, INotificationRaised, IOutputVoltage, IOutputVoltageControlSourceParams, IOutputWaveform, IOutputWaveformParamsGetter, IPacketReceived, IPacketWriter, IPersistParams, IPiezoStatus, IPiezoStatusBits, IPositionLoopParams, IPosition, IPositionControlMode, IRestoreFactoryDefaults, IRichResponse, ISettingsProvider, IStatusItems, IStatusRequest, IStatusMode, IUnitConverter, IZero
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, which is why no member checks it
        /// before use.
        /// </summary>
        private readonly IKpc101FeatureGroup _kpc101FeatureGroup;

        /// <summary>   Gets the settings. </summary>
        /// <value> The settings. </value>
        public ISettings Settings => _kpc101FeatureGroup.SettingsFeature;

        internal Kpc101(
            uint deviceHandle,
            DeviceInfo deviceInfo,
            IKpc101FeatureGroup kpcFeatureGroup,
            INativeDeviceBase nativeDevice,
            IDeviceErrorUtilities errorUtilities) : base(
            deviceHandle,
            deviceInfo,
            nativeDevice,
            errorUtilities)
        {
            // A null group fails here with the device's id rather than later as a null reference
            // on the first call; base construction has already run by this point.
            _kpc101FeatureGroup = kpcFeatureGroup ?? throw new XADeviceException(errorUtilities.DeviceId, "Object  kpcFeatureGroup cannot be null.");
        }

        /// <summary>   Gets connected product information. </summary>
        /// <returns>   The connected product information. </returns>
        public ConnectedProductInfo GetConnectedProductInfo()
        {
            // Connected-product calls share one module, so setting the product by name or by info
            // object changes what the getter returns.
            return _kpc101FeatureGroup.ConnectedProduct.GetConnectedProductInfo();
        }

        /// <summary>   Sets connected product information. </summary>
        /// <param name="productInfo">  Information describing the product. </param>
        public void SetConnectedProductInfo(ConnectedProductInfo productInfo)
        {
            _kpc101FeatureGroup.ConnectedProduct.SetConnectedProductInfo(productInfo);
        }

        /// <summary>   Sets connected product. </summary>
        /// <param name="productName">  Name of the product. </param>
        public void SetConnectedProduct(string productName)
        {
            _kpc101FeatureGroup.ConnectedProduct.SetConnectedProduct(productName);
        }

        /// <summary>   Gets supported connected products. </summary>
        /// <returns>   The supported connected products. </returns>
        public IList<string> GetSupportedConnectedProducts()
        {
            return _kpc101FeatureGroup.ConnectedProduct.GetSupportedConnectedProducts();
        }

        /// <summary>   Gets digital output states. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The digital output states. </returns>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            // Getters that take a timeout wait up to that long for the device to answer; setters
            // without one return without waiting for confirmation.
            return _kpc101FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>   Sets digital output states. </summary>
        /// <param name="digitalOutputStates">  The digital output states. </param>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _kpc101FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>   Disconnects this object. </summary>
        public void Disconnect()
        {
            _kpc101FeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>   Gets the enable state. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The enable state. </returns>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>   Sets the enable state. </summary>
        /// <param name="state">                    The state. </param>
        /// <param name="verificationWaitTimeout">  The verification wait timeout. </param>
        public void SetEnableState(
            EnableState state,
            TimeSpan verificationWaitTimeout)
        {
            // Here the timeout bounds the wait to confirm the new state took effect, not just the
            // write.
            _kpc101FeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }

        /// <summary>   Gets firmware version information. </summary>
        /// <returns>   The firmware version information. </returns>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _kpc101FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>   Gets hardware information. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The hardware information. </returns>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>   Identifies this device. </summary>
        public void Identify()
        {
            // Takes no timeout, so nothing here waits for the device to act.
            _kpc101FeatureGroup.IdentifyFeature.Identify();
        }

        /// <summary>   Gets I/o settings parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The I/o settings parameters. </returns>
        public KpcIoSettingsParams GetIoSettingsParams(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.KpcIoSettingsParamsFeature.GetIoSettingsParams(waitTimeout);
        }

        /// <summary>   Sets I/o settings parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetIoSettingsParams(KpcIoSettingsParams parameters)
        {
            // The I/O settings, trigger, panel and voltage-source parameter groups each go to
            // their own module, so setting one group leaves the others as they were.
            _kpc101FeatureGroup.KpcIoSettingsParamsFeature.SetIoSettingsParams(parameters);
        }

        /// <summary>   Gets kcube mmi lock state. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The kcube mmi lock state. </returns>
        public KcubeMmiLockState GetKcubeMmiLockState(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.KcubeMmiLockFeature.GetKcubeMmiLockState(waitTimeout);
        }

        /// <summary>   Sets kcube mmi lock state. </summary>
        /// <param name="lockState">    State of the lock. </param>
        public void SetKcubeMmiLockState(KcubeMmiLockState lockState)
        {
            // Front panel lock is a separate module from the panel parameters, so locking does not
            // change those parameters.
            _kpc101FeatureGroup.KcubeMmiLockFeature.SetKcubeMmiLockState(lockState);
        }

        /// <summary>   Gets kpc mmi parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The kpc mmi parameters. </returns>
        public KpcMmiParams GetKpcMmiParams(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.KpcMmiParamsFeature.GetKpcMmiParams(waitTimeout);
        }

        /// <summary>   Sets kpc mmi parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetKpcMmiParams(KpcMmiParams parameters)
        {
            _kpc101FeatureGroup.KpcMmiParamsFeature.SetKpcMmiParams(parameters);
        }

        /// <summary>   Gets kpc i/o trigger parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The kpc i/o trigger parameters. </returns>
        public KpcIoTriggerParams GetKpcIoTriggerParams(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.KpcIoTriggerParamsFeature.GetKpcIoTriggerParams(waitTimeout);
        }

        /// <summary>   Sets kpc i/o trigger parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetKpcIoTriggerParams(KpcIoTriggerParams parameters)
        {
            _kpc101FeatureGroup.KpcIoTriggerParamsFeature.SetKpcIoTriggerParams(parameters);
        }

        /// <summary>   Loads parameters. </summary>
        public void LoadParams()
        {
            // Loading and persisting parameters are separate modules; persisting is per parameter
            // group, loading takes no group.
            _kpc101FeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>   Gets maximum travel. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The maximum travel. </returns>
        public int GetMaxTravel(TimeSpan waitTimeout)
        {
            // Max travel is a plain int while position and output voltage are Int16, so the ranges
            // differ and a travel value may not fit a position call.
            return _kpc101FeatureGroup.MaxTravelFeature.GetMaxTravel(waitTimeout);
        }

        /// <summary>   Sets maximum travel. </summary>
        /// <param name="maxTravel">    The maximum travel. </param>
        public void SetMaxTravel(int maxTravel)
        {
            _kpc101FeatureGroup.MaxTravelFeature.SetMaxTravel(maxTravel);
        }

        /// <summary>   Gets output voltage. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The output voltage. </returns>
        public Int16 GetOutputVoltage(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.OutputVoltageFeature.GetOutputVoltage(waitTimeout);
        }

        /// <summary>   Sets output voltage. </summary>
        /// <param name="outputVoltage">    The output voltage. </param>
        public void SetOutputVoltage(Int16 outputVoltage)
        {
            // The value is Int16 in device units; use the unit converter to get it from a physical
            // voltage.
            _kpc101FeatureGroup.OutputVoltageFeature.SetOutputVoltage(outputVoltage);
        }

        /// <summary>   Gets output voltage control source parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The output voltage control source parameters. </returns>
        public OutputVoltageControlSourceParams GetOutputVoltageControlSourceParams(TimeSpan waitTimeout)
        {
            // The property name here has no Feature suffix, unlike its siblings; it is still a
            // module of the group.
            return _kpc101FeatureGroup.OutputVoltageControlSourceParams.GetOutputVoltageControlSourceParams(waitTimeout);
        }

        /// <summary>   Sets output voltage control source parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetOutputVoltageControlSourceParams(OutputVoltageControlSourceParams parameters)
        {
            _kpc101FeatureGroup.OutputVoltageControlSourceParams.SetOutputVoltageControlSourceParams(parameters);
        }

        /// <summary>   Sets output waveform lookup table sample parameters. </summary>
        /// <param name="sample">   The sample. </param>
        public void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample)
        {
            // Lookup table samples and waveform parameters are set through one module but read
            // back through a separate getter module.
            _kpc101FeatureGroup.OutputWaveformFeature.SetOutputWaveformLookupTableSampleParams(sample);
        }

        /// <summary>   Sets output waveform parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetOutputWaveformParams(OutputWaveformParams parameters)
        {
            _kpc101FeatureGroup.OutputWaveformFeature.SetOutputWaveformParams(parameters);
        }

        /// <summary>   Starts output waveform. </summary>
        public void StartOutputWaveform()
        {
            // Start and stop take no timeout and carry no check of whether a waveform is set up or
            // running.
            _kpc101FeatureGroup.OutputWaveformFeature.StartOutputWaveform();
        }

        /// <summary>   Stops output waveform. </summary>
        public void StopOutputWaveform()
        {
            _kpc101FeatureGroup.OutputWaveformFeature.StopOutputWaveform();
        }

        /// <summary>   Gets output waveform parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The output waveform parameters. </returns>
        public OutputWaveformParams GetOutputWaveformParams(TimeSpan waitTimeout)
        {
            // Reading goes to the getter module, not the module that was written to.
            return _kpc101FeatureGroup.OutputWaveformParamsGetterFeature.GetOutputWaveformParams(waitTimeout);
        }

        /// <summary>   Event queue for all listeners interested in PacketReceived events. </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            // The handler list belongs to the feature module, so subscribers attach to it directly
            // and stay attached for as long as that module keeps them.
            add => _kpc101FeatureGroup.PacketReceivedFeature.PacketReceived += value;
            remove => _kpc101FeatureGroup.PacketReceivedFeature.PacketReceived -= value;
        }

        /// <summary>   Event queue for all listeners interested in NotificationRaised events. </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            // Unlike PacketReceived this goes through a subscription call that is passed this
            // object, so the feature knows the sender; removal passes only the handler.
            add => _kpc101FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            remove => _kpc101FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
        }

        /// <summary>   Writes bytes. </summary>
        /// <param name="buffer">   The buffer. </param>
        public void WriteBytes(byte[] buffer)
        {
            // Bytes go out as given; framing and content are left to the caller.
            _kpc101FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        /// <summary>   Persist parameters. </summary>
        /// <param name="parameterGroupId"> Identifier for the parameter group. </param>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            // The group id picks which set of parameters is kept on the device.
            _kpc101FeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>   Gets piezo status. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The piezo status. </returns>
        public PiezoStatus GetPiezoStatus(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.PiezoStatusFeature.GetPiezoStatus(waitTimeout);
        }

        /// <summary>   Gets piezo status bits. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The piezo status bits. </returns>
        public PiezoStatusBits GetPiezoStatusBits(TimeSpan waitTimeout)
        {
            // Status and status bits are read by separate modules, each with its own wait.
            return _kpc101FeatureGroup.PiezoStatusBitsFeature.GetPiezoStatusBits(waitTimeout);
        }

        /// <summary>   Gets position loop parameters. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The position loop parameters. </returns>
        public Piezo.PositionLoopParams GetPositionLoopParams(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(waitTimeout);
        }

        /// <summary>   Sets position loop parameters. </summary>
        /// <param name="parameters">   Options for controlling the operation. </param>
        public void SetPositionLoopParams(Piezo.PositionLoopParams parameters)
        {
            _kpc101FeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(parameters);
        }

        /// <summary>   Gets the position. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The position. </returns>
        public Int16 GetPosition(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.PositionFeature.GetPosition(waitTimeout);
        }

        /// <summary>   Sets the position. </summary>
        /// <param name="position"> The position. </param>
        public void SetPosition(Int16 position)
        {
            // Position is Int16 in device units, the same type as output voltage.
            _kpc101FeatureGroup.PositionFeature.SetPosition(position);
        }

        /// <summary>   Gets the position control mode. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        /// <returns>   The position control mode. </returns>
        public PositionControlMode GetPositionControlMode(TimeSpan waitTimeout)
        {
            return _kpc101FeatureGroup.PositionControlModeFeature.GetPositionControlMode(waitTimeout);
        }

        /// <summary>   Sets the position control mode. </summary>
        /// <param name="state">                    The state. </param>
        /// <param name="verificationWaitTimeout">  The verification wait timeout. </param>
        public void SetPositionControlMode(
            PositionControlMode state,
            TimeSpan verificationWaitTimeout)
        {
            // Like the enable state, the timeout is for confirming the mode change.
            _kpc101FeatureGroup.PositionControlModeFeature.SetPositionControlMode(state, verificationWaitTimeout);
        }

        /// <summary>   Restore factory defaults. </summary>
        public void RestoreFactoryDefaults()
        {
            // Takes no timeout, so a later read may come before the defaults are in place.
            _kpc101FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        /// <summary>   Gets rich response. </summary>
        /// <returns>   The rich response. </returns>
        public RichResponse GetRichResponse()
        {
            return _kpc101FeatureGroup.RichResponseFeature.GetRichResponse();
        }

        /// <summary>   Gets status item. </summary>
        /// <param name="statusItemId"> Identifier for the status item. </param>
        /// <returns>   The status item. </returns>
        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            // Status items are read without a timeout, from what the module already holds rather
            // than from a fresh device request.
            return _kpc101FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        /// <summary>   Gets status item count. </summary>
        /// <returns>   The status item count. </returns>
        public int GetStatusItemCount()
        {
            return _kpc101FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>   Gets the status items in this collection. </summary>
        /// <param name="startIndex">       Zero-based index of the start. </param>
        /// <param name="numberOfItems">    Number of items. </param>
        /// <returns>
        /// An enumerator that allows for each to be used to process status items in this collection.
        /// </returns>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            // Range checks on the start index and count are left to the status item module.
            return _kpc101FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        /// <summary>   Request a status report from the device. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        public void RequestStatus(TimeSpan waitTimeout)
        {
            // Asks the device for a fresh report; the status item getters do not do this on their
            // own.
            _kpc101FeatureGroup.StatusRequestFeature.RequestStatus(waitTimeout);
        }

        /// <summary>   Sets the status mode. </summary>
        /// <param name="mode">     The mode. </param>
        public void SetStatusMode(OperatingModes mode)
        {
            // The operating mode picks how status is delivered.
            _kpc101FeatureGroup.StatusModeFeature.SetStatusMode(mode);
        }

        /// <summary>   Converts from device unit to physical. </summary>
        /// <param name="scaleType">    Type of the scale. </param>
        /// <param name="deviceValue">  The device value. </param>
        /// <returns>   DeviceValue in Physical Unit. </returns>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, Int64 deviceValue)
        {
            // Device values are widened to Int64 for conversion, so Int16 positions and voltages
            // pass in without loss.
            return _kpc101FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>   Converts from physical to device unit. </summary>
        /// <param name="scaleType">        Type of the scale. </param>
        /// <param name="unit">             Physical unit. </param>
        /// <param name="physicalValue">    The physical value. </param>
        /// <returns>   Value in device unit. </returns>
        public Int64 FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            // The result is Int64; narrow it to Int16 before passing it to SetPosition or
            // SetOutputVoltage, or it may overflow.
            return _kpc101FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        /// <summary>   Gets the preferred physical unit. </summary>
        /// <param name="scaleType">    Type of the scale. </param>
        /// <returns>   The preferred physical unit. </returns>
        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _kpc101FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>   Sets as zero position. </summary>
        /// <param name="waitTimeout">  The wait timeout. </param>
        public void SetZero(TimeSpan waitTimeout)
        {
            // Marks the current position as zero, waiting up to the timeout.
            _kpc101FeatureGroup.ZeroFeature.SetZero(waitTimeout);
        }
    }
}

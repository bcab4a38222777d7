/*
 * Exposes one piezo controller device as a public object by forwarding each call to a feature
 * group handed in at construction. Each method, property and event accessor fetches one feature
 * object from that group and passes its arguments on unchanged, returning whatever the feature
 * returns. The one exception is subscribing to notifications, which also hands over this device.
 * No validation, caching or unit conversion happens in this class. Its only state is the group
 * reference, which the constructor checks for null after the base Device constructor has taken the
 * handle, device info, native device and error utilities. Call order, range checks and timeout
 * behaviour are left to the feature objects.
 */
using System;
using System.Collections.Generic;

using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;
using IPositionLoopParams = Thorlabs.MotionControl.XA.Piezo.DeviceFeatures.IPositionLoopParams;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    public sealed class Bpc301 : Device,
        IDigitalOutputStates,
        IDisconnect,
        IEnableState,
        IFirmwareVersionInfo,
        IHardwareInfo,
        IIdentify,
        ILoadParams,
        IMaxOutputVoltageParams,
        IMaxTravel,
        INotificationRaised,
        IOutputVoltage,
        IOutputVoltageControlSourceParams,
        IOutputWaveform,
        IPacketReceived,
        IPacketWriter,
        IPiezoStatus,
        IPiezoStatusBits,
        IPosition,
        IPositionControlMode,
        IPositionLoopParams,
        IRestoreFactoryDefaults,
        ISettingsProvider,
        ISlewRateParams,
        IStatusItems,
        IStatusMode,
        IUnitConverter,
        IZero
    {
        /// <summary>
        /// Source of every capability this class offers; it is set once in the constructor and this
        /// class never reassigns it, so it is non-null for the object's whole life.
        /// </summary>
        private IBpc301FeatureGroup _bpc301FeatureGroup;

        internal Bpc301(uint deviceHandle, DeviceInfo deviceInfo, IBpc301FeatureGroup bpc301FeatureGroup, INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // Rejecting a null group here stops it from surfacing later as a
            // NullReferenceException on the first feature call. The base constructor has already
            // run by now, and the exception carries the device id read from errorUtilities.
            if (bpc301FeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  bpc301FeatureGroup cannot be null.");
            }

            _bpc301FeatureGroup = bpc301FeatureGroup;
        }

        /// <summary>
        /// waitTimeout goes to the digital output feature unchanged; this class does not interpret
        /// it.
        /// </summary>
        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        /// <summary>
        /// The setter takes no timeout, so this class does not wait for any reply after writing.
        /// </summary>
        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bpc301FeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>
        /// The group reference is kept after disconnecting, so later calls on this object still
        /// reach the features, and what they do then is up to them.
        /// </summary>
        public void Disconnect()
        {
            _bpc301FeatureGroup.DisconnectFeature.Disconnect();
        }

        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// Unlike most setters here, this one pairs the new state with a verification timeout and
        /// passes both to the feature; SetPositionControlMode below follows the same pattern.
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            _bpc301FeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }

        /// <summary>
        /// Takes no timeout, unlike the hardware info getter that follows.
        /// </summary>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bpc301FeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        public void Identify()
        {
            _bpc301FeatureGroup.IdentifyFeature.Identify();
        }

        public void LoadParams()
        {
            _bpc301FeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Adding a handler passes this device along with it, while removing passes only the
        /// handler, so the feature receives the sender only on subscribe.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add => _bpc301FeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            remove => _bpc301FeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
        }

        /// <summary>
        /// Handlers are stored on the packet received feature's own event, because += and -= are
        /// applied to it directly, so that event decides when they run.
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add => _bpc301FeatureGroup.PacketReceivedFeature.PacketReceived += value;
            remove => _bpc301FeatureGroup.PacketReceivedFeature.PacketReceived -= value;
        }

        /// <summary>
        /// Bytes go to the packet writer feature as given, with no framing or length check in this
        /// class.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _bpc301FeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        public MaxOutputVoltageParams GetMaxOutputVoltageParams(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.MaxOutputVoltageParamsFeature.GetMaxOutputVoltageParams(waitTimeout);
        }

        /// <summary>
        /// The maximum output voltage is passed as an int, while the output voltage itself is read
        /// and written as a short further down.
        /// </summary>
        public void SetMaxOutputVoltage(int maxOutputVoltage)
        {
            _bpc301FeatureGroup.MaxOutputVoltageParamsFeature.SetMaxOutputVoltage(maxOutputVoltage);
        }

        public int GetMaxTravel(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.MaxTravelFeature.GetMaxTravel(waitTimeout);
        }

        public void SetMaxTravel(int maxTravel)
        {
            _bpc301FeatureGroup.MaxTravelFeature.SetMaxTravel(maxTravel);
        }

        /// <summary>
        /// Position is a short in device units; FromDeviceUnitToPhysical below can turn such a
        /// value into a physical one for a chosen scale type.
        /// </summary>
        public short GetPosition(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.PositionFeature.GetPosition(waitTimeout);
        }

        public void SetPosition(short position)
        {
            _bpc301FeatureGroup.PositionFeature.SetPosition(position);
        }

        public short GetOutputVoltage(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.OutputVoltageFeature.GetOutputVoltage(waitTimeout);
        }

        public void SetOutputVoltage(short outputVoltage)
        {
            _bpc301FeatureGroup.OutputVoltageFeature.SetOutputVoltage(outputVoltage);
        }

        public OutputVoltageControlSourceParams GetOutputVoltageControlSourceParams(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.OutputVoltageControlSourceParamsFeature.GetOutputVoltageControlSourceParams(waitTimeout);
        }

        public void SetOutputVoltageControlSourceParams(OutputVoltageControlSourceParams source)
        {
            _bpc301FeatureGroup.OutputVoltageControlSourceParamsFeature.SetOutputVoltageControlSourceParams(source);
        }

        /// <summary>
        /// The four waveform members send samples and parameters and start or stop output. This
        /// class enforces no order among them, so any required sequence is up to the output
        /// waveform feature.
        /// </summary>
        public void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample)
        {
            _bpc301FeatureGroup.OutputWaveformFeature.SetOutputWaveformLookupTableSampleParams(sample);
        }

        public void SetOutputWaveformParams(OutputWaveformParams parameters)
        {
            _bpc301FeatureGroup.OutputWaveformFeature.SetOutputWaveformParams(parameters);
        }

        public void StartOutputWaveform()
        {
            _bpc301FeatureGroup.OutputWaveformFeature.StartOutputWaveform();
        }

        public void StopOutputWaveform()
        {
            _bpc301FeatureGroup.OutputWaveformFeature.StopOutputWaveform();
        }

        public PiezoStatus GetPiezoStatus(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.PiezoStatusFeature.GetPiezoStatus(waitTimeout);
        }

        public PiezoStatusBits GetPiezoStatusBits(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.PiezoStatusBitsFeature.GetPiezoStatusBits(waitTimeout);
        }

        public PositionControlMode GetPositionControlMode(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.PositionControlModeFeature.GetPositionControlMode(waitTimeout);
        }

        public void SetPositionControlMode(PositionControlMode state, TimeSpan verificationWaitTimeout)
        {
            _bpc301FeatureGroup.PositionControlModeFeature.SetPositionControlMode(state, verificationWaitTimeout);
        }

        /// <summary>
        /// Qualified with Piezo so the piezo parameter type is the one used, while the alias at the
        /// top fixes which IPositionLoopParams interface the class implements.
        /// </summary>
        public Piezo.PositionLoopParams GetPositionLoopParams(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(waitTimeout);
        }

        public void SetPositionLoopParams(Piezo.PositionLoopParams parameters)
        {
            _bpc301FeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(parameters);
        }

        public void RestoreFactoryDefaults()
        {
            _bpc301FeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        /// <summary>
        /// Each read returns whatever the group's SettingsFeature yields at that moment; nothing is
        /// cached here.
        /// </summary>
        public ISettings Settings
        {
            get
            {
                return _bpc301FeatureGroup.SettingsFeature;
            }
        }

        public SlewRateParams GetSlewRateParams(TimeSpan waitTimeout)
        {
            return _bpc301FeatureGroup.SlewRateParamsFeature.GetSlewRateParams(waitTimeout);
        }

        public void SetSlewRateParams(SlewRateParams parameters)
        {
            _bpc301FeatureGroup.SlewRateParamsFeature.SetSlewRateParams(parameters);
        }

        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _bpc301FeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _bpc301FeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// Both arguments are forwarded without a range check. For example, a start of 2 and a
        /// count of 3 asks the feature for three items beginning at index 2, and any handling of
        /// indexes past GetStatusItemCount is the feature's.
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            return _bpc301FeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        public void SetStatusMode(OperatingModes operatingMode)
        {
            _bpc301FeatureGroup.SetStatusModeFeature.SetStatusMode(operatingMode);
        }

        /// <summary>
        /// scaleType selects the scale the feature applies. The device value comes in as a long,
        /// and the physical side is returned in a UnitConversionResult.
        /// </summary>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _bpc301FeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// This is the reverse path: a physical value in the given unit becomes a long device
        /// value, which callers may need to narrow to fit the short position and voltage setters.
        /// </summary>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _bpc301FeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _bpc301FeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// Zeroing takes a wait timeout, passed unchanged to the zero feature.
        /// </summary>
        public void SetZero(TimeSpan waitTimeout)
        {
            _bpc301FeatureGroup.ZeroFeature.SetZero(waitTimeout);
        }
    }
}

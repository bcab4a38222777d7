/*
 * Presents a single logical channel of a piezo controller as its own device object by forwarding
 * each call to the channel's feature group. It mirrors the Bpc301 wrapper member for member,
 * except that it has no digital output or disconnect members. Each method, property and event
 * accessor takes one feature object from the group, passes its arguments through and returns the
 * feature's result. The constructor checks the group for null after the base Device constructor
 * has stored the handle, device info, native device and error utilities. That group reference is
 * the only state kept here, so timing, ordering and range rules belong to the features.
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
    public sealed class Bpc30xLogicalChannel : Device,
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
        /// The channel's feature group; it is assigned once in the constructor and is non-null once
        /// construction succeeds.
        /// </summary>
        private IBpc30xLogicalChannelFeatureGroup _bpc30xLogicalChannelFeatureGroup;

        internal Bpc30xLogicalChannel(uint deviceHandle, DeviceInfo deviceInfo, IBpc30xLogicalChannelFeatureGroup bpc30xLogicalChannelFeatureGroup, INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // A null group is refused immediately, before any feature call could dereference it.
            // The thrown exception is tagged with the device id from errorUtilities.
            if (bpc30xLogicalChannelFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  bpc30xLogicalChannelFeatureGroup cannot be null.");
            }

            _bpc30xLogicalChannelFeatureGroup = bpc30xLogicalChannelFeatureGroup;
        }


        /// <summary>
        /// The channel's enable state is read with waitTimeout forwarded as given.
        /// </summary>
        public EnableState GetEnableState(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.EnableStateFeature.GetEnableState(waitTimeout);
        }

        /// <summary>
        /// The verification timeout travels with the new state to the enable feature; this class
        /// performs no check of its own afterwards.
        /// </summary>
        public void SetEnableState(EnableState state, TimeSpan verificationWaitTimeout)
        {
            _bpc30xLogicalChannelFeatureGroup.EnableStateFeature.SetEnableState(state, verificationWaitTimeout);
        }

        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bpc30xLogicalChannelFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        /// <summary>
        /// Hardware info takes a wait timeout, whereas the firmware version getter just above does
        /// not.
        /// </summary>
        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        public void Identify()
        {
            _bpc30xLogicalChannelFeatureGroup.IdentifyFeature.Identify();
        }

        public void LoadParams()
        {
            _bpc30xLogicalChannelFeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Subscribing passes this channel object together with the handler. Unsubscribing passes
        /// only the handler, so the feature matches removals by handler.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add => _bpc30xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            remove => _bpc30xLogicalChannelFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
        }

        /// <summary>
        /// The channel's packet received feature owns the handler list, since subscriptions are
        /// added to and removed from its event directly.
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add => _bpc30xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived += value;
            remove => _bpc30xLogicalChannelFeatureGroup.PacketReceivedFeature.PacketReceived -= value;
        }

        /// <summary>
        /// The buffer is sent through the channel's packet writer feature exactly as supplied.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _bpc30xLogicalChannelFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }

        public MaxOutputVoltageParams GetMaxOutputVoltageParams(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.MaxOutputVoltageParamsFeature.GetMaxOutputVoltageParams(waitTimeout);
        }

        /// <summary>
        /// This limit is an int, whereas output voltage values further down are shorts.
        /// </summary>
        public void SetMaxOutputVoltage(int maxOutputVoltage)
        {
            _bpc30xLogicalChannelFeatureGroup.MaxOutputVoltageParamsFeature.SetMaxOutputVoltage(maxOutputVoltage);
        }

        public int GetMaxTravel(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.MaxTravelFeature.GetMaxTravel(waitTimeout);
        }

        public void SetMaxTravel(int maxTravel)
        {
            _bpc30xLogicalChannelFeatureGroup.MaxTravelFeature.SetMaxTravel(maxTravel);
        }

        /// <summary>
        /// Position is exchanged as a short in device units; the unit converter members near the
        /// end map between these and physical values.
        /// </summary>
        public short GetPosition(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.PositionFeature.GetPosition(waitTimeout);
        }

        public void SetPosition(short position)
        {
            _bpc30xLogicalChannelFeatureGroup.PositionFeature.SetPosition(position);
        }

        public short GetOutputVoltage(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.OutputVoltageFeature.GetOutputVoltage(waitTimeout);
        }

        public void SetOutputVoltage(short outputVoltage)
        {
            _bpc30xLogicalChannelFeatureGroup.OutputVoltageFeature.SetOutputVoltage(outputVoltage);
        }

        public OutputVoltageControlSourceParams GetOutputVoltageControlSourceParams(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.OutputVoltageControlSourceParamsFeature.GetOutputVoltageControlSourceParams(waitTimeout);
        }

        public void SetOutputVoltageControlSourceParams(OutputVoltageControlSourceParams source)
        {
            _bpc30xLogicalChannelFeatureGroup.OutputVoltageControlSourceParamsFeature.SetOutputVoltageControlSourceParams(source);
        }

        /// <summary>
        /// Lookup table samples and waveform parameters are sent one call at a time, and start and
        /// stop are separate calls. This class enforces no sequence among them, so that is left to
        /// the channel's waveform feature.
        /// </summary>
        public void SetOutputWaveformLookupTableSampleParams(OutputWaveformLookupTableSample sample)
        {
            _bpc30xLogicalChannelFeatureGroup.OutputWaveformFeature.SetOutputWaveformLookupTableSampleParams(sample);
        }

        public void SetOutputWaveformParams(OutputWaveformParams parameters)
        {
            _bpc30xLogicalChannelFeatureGroup.OutputWaveformFeature.SetOutputWaveformParams(parameters);
        }

        public void StartOutputWaveform()
        {
            _bpc30xLogicalChannelFeatureGroup.OutputWaveformFeature.StartOutputWaveform();
        }

        public void StopOutputWaveform()
        {
            _bpc30xLogicalChannelFeatureGroup.OutputWaveformFeature.StopOutputWaveform();
        }

        public PiezoStatus GetPiezoStatus(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.PiezoStatusFeature.GetPiezoStatus(waitTimeout);
        }

        public PiezoStatusBits GetPiezoStatusBits(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.PiezoStatusBitsFeature.GetPiezoStatusBits(waitTimeout);
        }

        public PositionControlMode GetPositionControlMode(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.PositionControlModeFeature.GetPositionControlMode(waitTimeout);
        }

        /// <summary>
        /// Like SetEnableState, this setter carries a verification timeout that is passed straight
        /// through.
        /// </summary>
        public void SetPositionControlMode(PositionControlMode state, TimeSpan verificationWaitTimeout)
        {
            _bpc30xLogicalChannelFeatureGroup.PositionControlModeFeature.SetPositionControlMode(state, verificationWaitTimeout);
        }

        /// <summary>
        /// The Piezo qualifier selects the piezo parameter type among the imported namespaces.
        /// </summary>
        public Piezo.PositionLoopParams GetPositionLoopParams(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.PositionLoopParamsFeature.GetPositionLoopParams(waitTimeout);
        }

        public void SetPositionLoopParams(Piezo.PositionLoopParams parameters)
        {
            _bpc30xLogicalChannelFeatureGroup.PositionLoopParamsFeature.SetPositionLoopParams(parameters);
        }

        public void RestoreFactoryDefaults()
        {
            _bpc30xLogicalChannelFeatureGroup.RestoreFactoryDefaultsFeature.RestoreFactoryDefaults();
        }

        /// <summary>
        /// Each read hands back the group's SettingsFeature as it stands at that moment, with
        /// nothing cached on this class.
        /// </summary>
        public ISettings Settings
        {
            get
            {
                return _bpc30xLogicalChannelFeatureGroup.SettingsFeature;
            }
        }

        public SlewRateParams GetSlewRateParams(TimeSpan waitTimeout)
        {
            return _bpc30xLogicalChannelFeatureGroup.SlewRateParamsFeature.GetSlewRateParams(waitTimeout);
        }

        public void SetSlewRateParams(SlewRateParams parameters)
        {
            _bpc30xLogicalChannelFeatureGroup.SlewRateParamsFeature.SetSlewRateParams(parameters);
        }

        public StatusItem GetStatusItem(StatusItemId statusItemId)
        {
            return _bpc30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItem(statusItemId);
        }

        public int GetStatusItemCount()
        {
            return _bpc30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItemCount();
        }

        /// <summary>
        /// The range is not checked here. A start of 0 with a count equal to GetStatusItemCount
        /// would request every item, and anything beyond that is for the feature to handle.
        /// </summary>
        public IList<StatusItem> GetStatusItems(int startIndex, int numberOfItems)
        {
            return _bpc30xLogicalChannelFeatureGroup.StatusItemFeature.GetStatusItems(startIndex, numberOfItems);
        }

        public void SetStatusMode(OperatingModes operatingMode)
        {
            _bpc30xLogicalChannelFeatureGroup.SetStatusModeFeature.SetStatusMode(operatingMode);
        }

        /// <summary>
        /// The scale type picks the conversion; a long device value yields a UnitConversionResult.
        /// </summary>
        public UnitConversionResult FromDeviceUnitToPhysical(ScaleType scaleType, long deviceValue)
        {
            return _bpc30xLogicalChannelFeatureGroup.UnitConverterFeature.FromDeviceUnitToPhysical(scaleType, deviceValue);
        }

        /// <summary>
        /// Converting the other way returns a long, which is wider than the short used by
        /// SetPosition and SetOutputVoltage.
        /// </summary>
        public long FromPhysicalToDeviceUnit(ScaleType scaleType, Unit unit, double physicalValue)
        {
            return _bpc30xLogicalChannelFeatureGroup.UnitConverterFeature.FromPhysicalToDeviceUnit(scaleType, unit, physicalValue);
        }

        public Unit GetPreferredPhysicalUnit(ScaleType scaleType)
        {
            return _bpc30xLogicalChannelFeatureGroup.UnitConverterFeature.GetPreferredPhysicalUnit(scaleType);
        }

        /// <summary>
        /// The wait timeout for zeroing this channel is forwarded as given.
        /// </summary>
        public void SetZero(TimeSpan waitTimeout)
        {
            _bpc30xLogicalChannelFeatureGroup.ZeroFeature.SetZero(waitTimeout);
        }
    }
}

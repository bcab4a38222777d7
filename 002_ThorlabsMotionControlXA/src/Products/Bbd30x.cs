/*
 * Presents a device as a facade: the Device base class takes the handle, device info, native
 * device and error utilities, and each member declared here hands its work to a feature object
 * taken from an injected IBbd30xFeatureGroup. Construction fails with XADeviceException when the
 * group is null, so later calls dereference it without checks. Getters that query the hardware
 * take a TimeSpan wait timeout and pass it on unchanged, while setters and commands return
 * nothing. Event subscriptions are not stored in this class but forwarded to the group's features.
 */
using System;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    public sealed class Bbd30x :
        Device,
        DeviceFeatures.IAnalogMonitorConfigurationParams,
        DeviceFeatures.IAuxIoConfigurationParams,
        DeviceFeatures.IDigitalInputStates,
        DeviceFeatures.IDigitalOutputStates,
        DeviceFeatures.IDisconnect,
        DeviceFeatures.IFirmwareVersionInfo,
        DeviceFeatures.IHardwareInfo,
        DeviceFeatures.IIoConfigurationParams,
        DeviceFeatures.ILcdDisplayParams,
        DeviceFeatures.ILoadParams,
        DeviceFeatures.INotificationRaised,
        DeviceFeatures.IPacketReceived,
        DeviceFeatures.IPacketWriter,
        DeviceFeatures.IPersistParams,
        DeviceFeatures.IRackBayOccupiedState,
        DeviceFeatures.IRackIdentify,
        DeviceFeatures.ISettingsProvider
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every call on this device goes to the
        /// same feature group.
        /// </summary>
        private readonly IBbd30xFeatureGroup _bbd30xFeatureGroup;

        internal Bbd30x(uint deviceHandle, DeviceInfo deviceInfo, IBbd30xFeatureGroup bbd30xFeatureGroup, INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // The base constructor has already run by this point; the exception is tagged with
            // errorUtilities.DeviceId to identify the device.
            if (bbd30xFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  bbd30xFeatureGroup cannot be null.");
            }

            _bbd30xFeatureGroup = bbd30xFeatureGroup;
        }

        public AnalogMonitorConfigurationParams GetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber,
            TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.AnalogMonitorConfigurationParams.GetAnalogMonitorConfigurationParams(monitorNumber, waitTimeout);
        }

        public void SetAnalogMonitorConfigurationParams(AnalogMonitorNumber monitorNumber,
            AnalogMonitorConfigurationParams parameters)
        {
            _bbd30xFeatureGroup.AnalogMonitorConfigurationParams.SetAnalogMonitorConfigurationParams(monitorNumber, parameters);
        }

        /// <summary>
        /// Port number and timeout are forwarded as given; no range or value check happens in this
        /// class.
        /// </summary>
        public AuxIoPortMode GetAuxIoPortMode(AuxIoPortNumber portNumber, TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.AuxIoConfigurationParamsFeature.GetAuxIoPortMode(portNumber, waitTimeout);
        }

        public void SetAuxIoPortMode(AuxIoPortNumber portNumber, AuxIoPortMode portMode)
        {
            _bbd30xFeatureGroup.AuxIoConfigurationParamsFeature.SetAuxIoPortMode(portNumber, portMode);
        }

        /// <summary>
        /// The software states are exchanged as one plain int in both directions, with no
        /// conversion or validation here.
        /// </summary>
        public int GetAuxIoSoftwareStates(TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.AuxIoConfigurationParamsFeature.GetAuxIoSoftwareStates(waitTimeout);
        }

        public void SetAuxIoSoftwareStates(int softwareStates)
        {
            _bbd30xFeatureGroup.AuxIoConfigurationParamsFeature.SetAuxIoSoftwareStates(softwareStates);
        }

        public DigitalInputStates GetDigitalInputStates(TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.DigitalInputStatesFeature.GetDigitalInputStates(waitTimeout);
        }

        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bbd30xFeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        /// <summary>
        /// The field keeps its reference to the group after this call, so members called after
        /// disconnecting still reach the same feature objects.
        /// </summary>
        public void Disconnect()
        {
            _bbd30xFeatureGroup.DisconnectFeature.Disconnect();
        }

        /// <summary>
        /// Unlike the other getters, this one takes no wait timeout.
        /// </summary>
        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bbd30xFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>
        /// The channel byte goes to the rack identify feature without validation.
        /// </summary>
        public void RackIdentify(byte channel)
        {
            _bbd30xFeatureGroup.RackIdentifyFeature.RackIdentify(channel);
        }

        public short GetIoConfigurationNumberOfPortsSupported()
        {
            return _bbd30xFeatureGroup.IoConfigurationParamsFeature.GetIoConfigurationNumberOfPortsSupported();
        }

        public IoConfigurationParams GetIoConfigurationParams(IoPortNumber portNumber, TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.IoConfigurationParamsFeature.GetIoConfigurationParams(portNumber, waitTimeout);
        }

        public void SetIoConfigurationParams(IoPortNumber portNumber, IoConfigurationParams parameters)
        {
            _bbd30xFeatureGroup.IoConfigurationParamsFeature.SetIoConfigurationParams(portNumber, parameters);
        }

        public LcdDisplayParams GetLcdDisplayParams(TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.LcdDisplayParamsFeature.GetLcdDisplayParams(waitTimeout);
        }

        public void SetLcdDisplayParams(LcdDisplayParams parameters)
        {
            _bbd30xFeatureGroup.LcdDisplayParamsFeature.SetLcdDisplayParams(parameters);
        }

        public void LoadParams()
        {
            _bbd30xFeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Adding a handler passes this device together with the handler to Subscribe, while
        /// removing passes only the handler to Unsubscribe, so removal relies on the feature
        /// matching by handler alone.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add { _bbd30xFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value); }
            remove { _bbd30xFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value); }
        }

        /// <summary>
        /// Handlers are attached to the feature's own event, so they run with whatever sender that
        /// feature supplies when raising it, not necessarily this device.
        /// </summary>
        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add { _bbd30xFeatureGroup.PacketReceivedFeature.PacketReceived += value; }
            remove { _bbd30xFeatureGroup.PacketReceivedFeature.PacketReceived -= value; }
        }

        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _bbd30xFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        public RackBayOccupiedState GetRackBayOccupiedState(RackBayNumber bayNumber, TimeSpan waitTimeout)
        {
            return _bbd30xFeatureGroup.RackBayOccupiedStateFeature.GetRackBayOccupiedState(bayNumber, waitTimeout);
        }

        /// <summary>
        /// Returns the group's SettingsFeature on each read; nothing is cached in this class.
        /// </summary>
        public DeviceFeatures.ISettings Settings
        {
            get { return _bbd30xFeatureGroup.SettingsFeature; }
        }

        /// <summary>
        /// The buffer is handed on as is; no null or length check happens here.
        /// </summary>
        public void WriteBytes(byte[] buffer)
        {
            _bbd30xFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }
    }
}

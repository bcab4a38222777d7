/*
 * Wraps a rack-style controller as a public device object whose calls are all forwarded to a
 * feature group supplied at construction. It covers digital input and output states, disconnect,
 * firmware and hardware info, per-channel rack identification, parameter loading and persisting,
 * bay occupancy, settings and raw packets. Each member hands its arguments to one feature object
 * and returns that feature's result. The readonly group reference, checked for null in the
 * constructor, is the only state.
 */
using System;

using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Private;
using Thorlabs.MotionControl.XA.Private.Products;

namespace Thorlabs.MotionControl.XA.Products
{
    public sealed class Bsc20x : Device,
        IDigitalOutputStates,
        IDisconnect,
        IFirmwareVersionInfo,
        IHardwareInfo,
        IRackIdentify,
        ILoadParams,
        INotificationRaised,
        IPacketReceived,
        IPacketWriter,
        IPersistParams,
        IRackBayOccupiedState,
        ISettingsProvider
    {
        /// <summary>
        /// Marked readonly, so it cannot change after the constructor assigns it.
        /// </summary>
        private readonly Ibsc20xFeatureGroup _bsc20xFeatureGroup;

        internal Bsc20x(uint deviceHandle, DeviceInfo deviceInfo, Ibsc20xFeatureGroup bsc20xFeatureGroup, INativeDeviceBase nativeDevice, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, deviceInfo, nativeDevice, errorUtilities)
        {
            // A null group is rejected with an exception carrying the device id, because every
            // member would otherwise fail on first use.
            if (bsc20xFeatureGroup == null)
            {
                throw new XADeviceException(errorUtilities.DeviceId, "Object  bsc20xFeatureGroup cannot be null.");
            }
            _bsc20xFeatureGroup = bsc20xFeatureGroup;
        }

        /// <summary>
        /// Digital inputs are read-only here: there is a getter but no setter, unlike the output
        /// states below.
        /// </summary>
        public DigitalInputStates GetDigitalInputStates(TimeSpan waitTimeout)
        {
            return _bsc20xFeatureGroup.DigitalInputStatesFeature.GetDigitalInputStates(waitTimeout);
        }

        public DigitalOutputStates GetDigitalOutputStates(TimeSpan waitTimeout)
        {
            return _bsc20xFeatureGroup.DigitalOutputStatesFeature.GetDigitalOutputStates(waitTimeout);
        }

        public void SetDigitalOutputStates(DigitalOutputStates digitalOutputStates)
        {
            _bsc20xFeatureGroup.DigitalOutputStatesFeature.SetDigitalOutputStates(digitalOutputStates);
        }

        public void Disconnect()
        {
            _bsc20xFeatureGroup.DisconnectFeature.Disconnect();
        }

        public FirmwareVersionInfo GetFirmwareVersionInfo()
        {
            return _bsc20xFeatureGroup.FirmwareVersionInfoFeature.GetFirmwareVersionInfo();
        }

        public HardwareInfo GetHardwareInfo(TimeSpan waitTimeout)
        {
            return _bsc20xFeatureGroup.HardwareInfoFeature.GetHardwareInfo(waitTimeout);
        }

        /// <summary>
        /// The channel byte is passed unchanged to the rack identify feature, which decides what a
        /// valid channel is.
        /// </summary>
        public void RackIdentify(byte channel)
        {
            _bsc20xFeatureGroup.RackIdentifyFeature.RackIdentify(channel);
        }

        public void LoadParams()
        {
            _bsc20xFeatureGroup.LoadParamsFeature.LoadParams();
        }

        /// <summary>
        /// Subscribing passes this device along with the handler, while unsubscribing passes the
        /// handler alone.
        /// </summary>
        public event EventHandler<NotificationRaisedEventArgs> NotificationRaised
        {
            add => _bsc20xFeatureGroup.NotificationSubscriptionFeature.Subscribe(this, value);
            remove => _bsc20xFeatureGroup.NotificationSubscriptionFeature.Unsubscribe(value);
        }

        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add => _bsc20xFeatureGroup.PacketReceivedFeature.PacketReceived += value;
            remove => _bsc20xFeatureGroup.PacketReceivedFeature.PacketReceived -= value;
        }

        /// <summary>
        /// parameterGroupId selects which parameter group the persist feature stores; no group is
        /// chosen or checked here.
        /// </summary>
        public void PersistParams(ParameterGroupId parameterGroupId)
        {
            _bsc20xFeatureGroup.PersistParamsFeature.PersistParams(parameterGroupId);
        }

        /// <summary>
        /// Both the bay number and the wait timeout go to the occupied-state feature unchanged.
        /// </summary>
        public RackBayOccupiedState GetRackBayOccupiedState(RackBayNumber bayNumber, TimeSpan waitTimeout)
        {
            return _bsc20xFeatureGroup.RackBayOccupiedStateFeature.GetRackBayOccupiedState(bayNumber, waitTimeout);
        }

        public ISettings Settings
        {
            get
            {
                return _bsc20xFeatureGroup.SettingsFeature;
            }
        }

        public void WriteBytes(byte[] buffer)
        {
            _bsc20xFeatureGroup.PacketWriterFeature.WriteBytes(buffer);
        }
    }
}

/*
 * Lists, as read-only properties, the feature objects one piezo logical channel must supply:
 * output voltage and waveform, position and position-control mode, loop and slew-rate parameters,
 * zeroing, status, and packet input and output. IBpc301FeatureGroup inherits this interface and
 * adds DigitalOutputStatesFeature and DisconnectFeature, so a member added or removed here also
 * changes what every IBpc301FeatureGroup implementer must provide.
 */
using Thorlabs.MotionControl.XA.DeviceFeatures;
using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

// ReSharper disable once CheckNamespace
namespace Thorlabs.MotionControl.XA.Private.Products
{
    /// <summary>
    /// Allows retrieval of a subset of the features available to a <see cref="IBpc30xLogicalChannel" />.
    /// </summary>
    internal interface IBpc30xLogicalChannelFeatureGroup
    {
        IEnableState EnableStateFeature { get; }
        IFirmwareVersionInfo FirmwareVersionInfoFeature { get; }
        IHardwareInfo HardwareInfoFeature { get; }
        IIdentify IdentifyFeature { get; }
        ILoadParams LoadParamsFeature { get; }
        IMaxOutputVoltageParams MaxOutputVoltageParamsFeature { get; }
        IMaxTravel MaxTravelFeature { get; }
        IOutputVoltage OutputVoltageFeature { get; }
        IOutputVoltageControlSourceParams OutputVoltageControlSourceParamsFeature { get; }
        IOutputWaveform OutputWaveformFeature { get; }
        INotificationSubscription NotificationSubscriptionFeature { get; }
        IPacketReceived PacketReceivedFeature { get; }
        IPacketWriter PacketWriterFeature { get; }
        IPiezoStatus PiezoStatusFeature { get; }
        IPiezoStatusBits PiezoStatusBitsFeature { get; }
        IPosition PositionFeature { get; }
        IPositionControlMode PositionControlModeFeature { get; }
        /// <summary>
        /// Written with its full namespace because both imported namespaces are in scope and
        /// Thorlabs.MotionControl.XA.DeviceFeatures has its own IPositionLoopParams, as the other
        /// groups use it; the short name would be ambiguous and fail to compile.
        /// </summary>
        Thorlabs.MotionControl.XA.Piezo.DeviceFeatures.IPositionLoopParams PositionLoopParamsFeature { get; }
        ISlewRateParams SlewRateParamsFeature { get; }
        IRestoreFactoryDefaults RestoreFactoryDefaultsFeature { get; }
        IStatusMode SetStatusModeFeature { get; }
        ISettings SettingsFeature { get; }
        IStatusItems StatusItemFeature { get; }
        IUnitConverter UnitConverterFeature { get; }
        IZero ZeroFeature { get; }
    }
}

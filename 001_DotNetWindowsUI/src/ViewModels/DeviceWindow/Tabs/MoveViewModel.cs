/*
 * Backs the Move tab: it edits a target absolute position, a maximum velocity and an acceleration
 * in physical units, and sends an absolute move to the device. Values are kept in device units;
 * each getter converts to physical units through the device's unit converter, records the unit it
 * chose and refreshes that unit's label, and the setter converts back using the recorded unit, so
 * a getter must run while the device is ready before a setter gets the right unit. Velocity and
 * acceleration are written straight into the device setting objects, which are fetched again on
 * every setting-change notification. Aggregator events for move, enable and device-ready state,
 * filtered to this device, drive IsEnabled and the refresh of the three values.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using System;

    using DotNet_Windows_UI.EventArguments;

    /// <summary>
    ///     This view model provides the functionally for the Move tab in
    ///     the device window.
    /// </summary>
    /// <seealso cref="DotNet_Windows_UI.Common.BindableBase" />
    /// <seealso cref="System.IDisposable" />
    public class MoveViewModel : Common.BindableBase, IDisposable
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        private readonly IMove _iMove;

        private readonly INotificationRaised _iNotificationRaise;

        private readonly ISettingsProvider _iSettingsProvider;
        private readonly IUnitConverter _iUnitConverter;

        /// <summary>
        /// Target position in device units; it is set only through AbsolutePosition and never read
        /// back from the device, so it starts at zero.
        /// </summary>
        private int _absolutePosition;
        /// <summary>
        /// Unit picked by the last conversion in GetAbsolutePositionValue; the setter reads the
        /// user's input in this unit, so it holds the default Unit value until the getter has run
        /// while the device is ready.
        /// </summary>
        private Unit _absolutePositionUnit;
        private string _absolutePositionUnitDisplayString;

        // In this sample maxVelocity and acceleration settings are available on all devices in UI except hub.
        // The settings would never be null because settings are mandatory through the XML.
        private EditableIntegerSetting _accelerationSetting;
        private Unit _accelerationPhysicalUnit;
        private string _accelerationUnitDisplayString;

        /// <summary>
        /// Guards Dispose(bool) so a second call skips the unsubscribes.
        /// </summary>
        private bool _disposed;
        private bool _isDeviceEnabled;
        private bool _isDeviceRady;
        /// <summary>
        /// Set from MoveStatusChangedEvent; while it is true, IsEnabled is false.
        /// </summary>
        private bool _isMoving;

        private EditableIntegerSetting _maxVelocitySetting;
        private Unit _maxVelocityPhysicalUnit;
        private string _maxVelocityUnitDisplayString;

        #endregion

        #region Constructors

        public MoveViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            _iMove = device as IMove;
            _iUnitConverter = device as IUnitConverter;
            _iSettingsProvider = device as ISettingsProvider;
            _iNotificationRaise = device as INotificationRaised;

            _eventAggregator = eventAggregator;

            if (_iMove == null) throw new ArgumentNullException("_iMove cannot be null.");
            if (_iNotificationRaise == null) throw new ArgumentNullException("_iNotificationRaise cannot be null.");
            if (_iUnitConverter == null) throw new ArgumentNullException("_iUnitConverter cannot be null.");
            if (_iSettingsProvider == null) throw new ArgumentNullException("_iSettingsProvider cannot be null.");

            // The as cast gives null if the returned setting is not an EditableIntegerSetting.
            _maxVelocitySetting = _iSettingsProvider.Settings.GetSetting("move.maxVelocity", TimeSpan.Zero) as EditableIntegerSetting;
            _accelerationSetting = _iSettingsProvider.Settings.GetSetting("move.acceleration", TimeSpan.Zero) as EditableIntegerSetting;

            // Set the initial enable state
            var statusItems = device as IStatusItems;
            // Only the initial enable state is read here; later changes arrive through
            // EnableStatusChangedEvent.
            _isDeviceEnabled = (statusItems.GetStatusItem(StatusItemId.Enabled)).GetBoolean();

            MoveAbsoluteCommand = new Common.DelegateCommand(MoveAbsoluteCommandExecute);

            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Subscribe(OnEnableStatusChanged);
            _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>().Subscribe(OnDeviceReadyStatusChanged);

            // Subscriptions come last, after both settings and the command exist, so handlers
            // never see a half-built object.
            _iNotificationRaise.NotificationRaised += NotificationRaise_NotificationRaised;
        }

        #endregion

        #region Properties

        public Common.DelegateCommand MoveAbsoluteCommand { get; }

        public double AbsolutePosition
        {
            get { return GetAbsolutePositionValue(); }
            set
            {
                // Nothing is sent to the device here; the stored target is used only when
                // MoveAbsoluteCommand runs. Convert.ToInt32 throws OverflowException if the
                // converted result lies outside int range.
                _absolutePosition = Convert.ToInt32(_iUnitConverter
                    .FromPhysicalToDeviceUnit(ScaleType.Distance, _absolutePositionUnit, value));
            }
        }

        public int AbsolutePositionDecimalPlaces
        {
            get { return Common.DoubleValueRounder.DecimalPlaces(ScaleType.Distance); }
        }

        public string AbsolutePositionUnitDisplayString
        {
            get { return _absolutePositionUnitDisplayString; }
        }

        public double Acceleration
        {
            get { return GetAccelerationValue(); }
            set
            {
                var scaleType = _accelerationSetting.ScaleType;
                // Converted from the unit recorded by the last GetAccelerationValue call, then
                // assigned to the current setting object.
                _accelerationSetting.Value = _iUnitConverter.FromPhysicalToDeviceUnit(scaleType, _accelerationPhysicalUnit,
                    value);
            }
        }

        public int AccelerationDecimalPlaces
        {
            get { return Common.DoubleValueRounder.DecimalPlaces(_accelerationSetting.ScaleType); }
        }

        public string AccelerationUnitDisplayString
        {
            get { return _accelerationUnitDisplayString; }
        }

        /// <summary>
        /// Editing is blocked while a move is in progress or while the device is disabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return !_isMoving && _isDeviceEnabled; }
        }

        public double MaxVelocity
        {
            get { return GetMaxVelocityValue(); }
            set
            {
                // Uses the unit recorded by the last GetMaxVelocityValue call; until that getter
                // has run with the device ready, this is the default Unit value.
                _maxVelocitySetting.Value =
                    _iUnitConverter.FromPhysicalToDeviceUnit(_maxVelocitySetting.ScaleType, _maxVelocityPhysicalUnit, value);
            }
        }

        public int MaxVelocityDecimalPlaces
        {
            get { return Common.DoubleValueRounder.DecimalPlaces(_maxVelocitySetting.ScaleType); }
        }

        public string MaxVelocityUnitDisplayString
        {
            get { return _maxVelocityUnitDisplayString; }
        }

        #endregion

        #region Method - Public

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The unsubscribes run only when disposing is true, which is how Dispose calls it;
        /// _disposed is set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
                    _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Unsubscribe(OnEnableStatusChanged);
                    _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>()
                        .Unsubscribe(OnDeviceReadyStatusChanged);

                    _iNotificationRaise.NotificationRaised -= NotificationRaise_NotificationRaised;
                }

                _disposed = true;
            }
        }

        #endregion

        #region Method - Private

        /// <summary>
        ///     Returns the absolute position in a physical unit with the correct scale type (mm or µm) and unit type from the
        ///     device, in the unit types used by the current settings of the overall application.
        /// </summary>
        private double GetAbsolutePositionValue()
        {
            // While the device is not ready the getter returns 0 and leaves the recorded unit and
            // its label unchanged.
            if (_isDeviceRady)
            {
                var conversionResult = _iUnitConverter.FromDeviceUnitToPhysical(ScaleType.Distance, _absolutePosition);

                _absolutePositionUnit = conversionResult.UnitType;

                _absolutePositionUnitDisplayString = Common.DisplayUnitsHelper.GetScaleUnitString(ScaleType.Distance,
                    conversionResult.UnitType);

                // Raised from inside the getter so the unit label follows the unit just chosen;
                // the label stays null until the first read with the device ready.
                OnPropertyChanged("AbsolutePositionUnitDisplayString");

                return Common.DoubleValueRounder.Round(conversionResult.Value, ScaleType.Distance);
            }

            return 0d;
        }

        /// <summary>
        ///     Returns the acceleration in a physical unit with the correct scale type (mm/s² or µm/s²) and unit type from the
        ///     device, in the unit types used by the current settings of the overall application.
        /// </summary>
        private double GetAccelerationValue()
        {
            if (_isDeviceRady)
            {
                var scaleType = _accelerationSetting.ScaleType;

                var conversionResult = _iUnitConverter.FromDeviceUnitToPhysical(scaleType, _accelerationSetting.Value);

                _accelerationPhysicalUnit = conversionResult.UnitType;

                _accelerationUnitDisplayString = Common.DisplayUnitsHelper.GetScaleUnitString(scaleType, conversionResult.UnitType);

                OnPropertyChanged("AccelerationUnitDisplayString");

                return Common.DoubleValueRounder.Round(conversionResult.Value, _accelerationSetting.ScaleType);
            }

            return 0d;
        }

        /// <summary>
        ///     Returns the maximum velocity in a physical unit with the correct scale type (mm/s or µm/s) and unit type from the
        ///     device, in the unit types used by the current settings of the overall application.
        /// </summary>
        private double GetMaxVelocityValue()
        {
            if (_isDeviceRady)
            {
                var conversionResult = _iUnitConverter.FromDeviceUnitToPhysical(_maxVelocitySetting.ScaleType,
                    _maxVelocitySetting.Value);

                _maxVelocityPhysicalUnit = conversionResult.UnitType;

                _maxVelocityUnitDisplayString = Common.DisplayUnitsHelper.GetScaleUnitString(_maxVelocitySetting.ScaleType
                    , conversionResult.UnitType);

                OnPropertyChanged("MaxVelocityUnitDisplayString");

                return Common.DoubleValueRounder.Round(conversionResult.Value, _maxVelocitySetting.ScaleType);
            }

            return 0d;
        }

        #endregion

        #region Method - Command execution

        private void MoveAbsoluteCommandExecute()
        {
            // Sends the stored device-unit target, then publishes moving as true for this device
            // so IsEnabled turns false here and in other listeners filtering on the same device.
            _iMove.Move(MoveMode.Absolute, _absolutePosition, TimeSpan.Zero);

            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iMove as IDevice, true));
        }

        #endregion

        #region Event handling

        private void NotificationRaise_NotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // A setting change re-reads both settings, so later setter calls write into the current
            // objects.
            if (e.NotificationId == NotificationId.SettingItemChanged)
            {
                _maxVelocitySetting =
                    _iSettingsProvider.Settings.GetSetting("move.maxVelocity", TimeSpan.Zero) as EditableIntegerSetting;
                _accelerationSetting =
                    _iSettingsProvider.Settings.GetSetting("move.acceleration", TimeSpan.Zero) as EditableIntegerSetting;

                // Makes bound views call the getters again, which now read from the newly fetched
                // setting objects.
                UpdateUI();
            }
        }

        private void OnDeviceReadyStatusChanged(DeviceReadyStatusChangedEventArgs args)
        {
            // The aggregator event is shared by all devices; only events whose device is this same
            // object are handled.
            if (args.Device != _iMove)
            {
                return;
            }

            _isDeviceRady = args.IsDeviceReady;

            // When the device becomes ready the getters run and fill the unit labels; when it
            // stops being ready all three values read as 0.
            UpdateUI();
        }

        private void OnEnableStatusChanged(EnableStatusChangedEventArgs args)
        {
            if (args.Device != _iMove)
            {
                return;
            }

            _isDeviceEnabled = args.IsEnabled;

            OnPropertyChanged("IsEnabled");
        }

        private void OnMoveStatusChanged(MoveStatusChangedEventArgs args)
        {
            if (args.Device != _iMove)
            {
                return;
            }

            _isMoving = args.IsMoving;

            OnPropertyChanged("IsEnabled");
        }

        /// <summary>
        /// Raising these makes views call the getters, which perform the conversions and refresh
        /// the unit labels as a side effect.
        /// </summary>
        private void UpdateUI()
        {
            OnPropertyChanged("AbsolutePosition");
            OnPropertyChanged("Acceleration");
            OnPropertyChanged("MaxVelocity");
        }

        #endregion
    }
}

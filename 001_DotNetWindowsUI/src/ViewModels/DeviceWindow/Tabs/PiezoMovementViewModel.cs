/*
 * Backs piezo movement controls: an output voltage and a target position, each entered in physical
 * units and sent to the device by its own command, plus a closed-loop flag. Voltage and position
 * are held in device units and converted by the device's unit converter on every get and set; the
 * position getter records the distance unit that the setter then reads input in. A position counts
 * as valid only when the device has no max-travel feature or reports a max travel above zero;
 * while it is invalid, the target shows NaN, edits are ignored and SetPositionCommand cannot run.
 * Aggregator events filtered to this device, together with device notifications, keep IsEnabled,
 * the closed-loop flag and validity current.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using System;
    using System.Linq.Expressions;

    using DotNet_Windows_UI.EventArguments;

    /// <summary>
    ///     Represents the view model for the movement settings of a brilliant device.
    /// </summary>
    /// <seealso cref="DotNet_Windows_UI.Common.BindableBase" />
    /// <seealso cref="System.IDisposable" />
    public class PiezoMovementViewModel : Common.BindableBase, IDisposable
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// The only interface the constructor does not require; when it is null,
        /// RefreshIsPositionValid treats every position as valid.
        /// </summary>
        private readonly IMaxTravel _iMaxTravel;
        private readonly IOutputVoltage _iOutputVoltage;
        private readonly IPosition _iPosition;

        private readonly INotificationRaised _notificationRaised;

        private readonly IStatusItems _statusItems;
        private readonly IUnitConverter _unitConverter;
        private bool _isDeviceRady;
        private bool _isDeviceEnabled;
        private bool _isMoving;

        private bool _isInClosedLoop;

        private bool _isPositionValid;
        private Unit _positionUnit;

        /// <summary>
        /// Output voltage in device units, set only through OutputVoltage and sent by
        /// SetOutputVoltageCommand; it is never read back from the device.
        /// </summary>
        private short _outputVoltage;
        /// <summary>
        /// Target position in device units, set only through TargetPosition while the position is
        /// valid.
        /// </summary>
        private long _targetPosition;

        #endregion

        #region Constructors

        public PiezoMovementViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            _notificationRaised = device as INotificationRaised;
            _iMaxTravel = device as IMaxTravel;
            _iOutputVoltage = device as IOutputVoltage;
            _iPosition = device as IPosition;
            _unitConverter = device as IUnitConverter;

            _statusItems = device as IStatusItems;
            _eventAggregator = eventAggregator;

            if (_notificationRaised == null) throw new ArgumentNullException("_notificationRaised cannot be null.");
            if (_iOutputVoltage == null) throw new ArgumentNullException("_iOutputVoltage cannot be null.");
            if (_iPosition == null) throw new ArgumentNullException("_iPosition cannot be null.");
            if (_unitConverter == null) throw new ArgumentNullException("_unitConverter cannot be null.");
            if (_statusItems == null) throw new ArgumentNullException("_statusItems cannot be null.");

            _isDeviceEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();
            // True is shown as closed loop. The value is read again whenever a status-item
            // notification lists ClosedLoopPositionControl.
            _isInClosedLoop = _statusItems.GetStatusItem(StatusItemId.ClosedLoopPositionControl).GetBoolean();

            SetOutputVoltageCommand = new Common.DelegateCommand(SetOutputVoltageCommandExecute);

            // The command observes IsPositionValid so its availability is re-checked when that
            // property changes; CanSetPositionCommandExecute returns the same flag.
            SetPositionCommand = new Common.DelegateCommand(SetPositionCommandExecute, CanSetPositionCommandExecute)
                .ObservesProperty(() => IsPositionValid);

            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Subscribe(OnEnableStatusChanged);
            _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>().Subscribe(OnDeviceReadyStatusChanged);

            _notificationRaised.NotificationRaised += OnNotificationRaised;

            // Runs last because it assigns IsPositionValid, which raises change events and queries
            // the device's max travel.
            RefreshIsPositionValid();
        }

        #endregion

        #region Properties

        public Common.DelegateCommand SetOutputVoltageCommand { get; }

        public Common.DelegateCommand SetPositionCommand { get; }

        public bool IsEnabled
        {
            get { return !_isMoving && _isDeviceEnabled; }
        }

        public bool IsInCloseLoop
        {
            get { return _isInClosedLoop; }
        }

        public bool IsPositionValid
        {
            get { return _isPositionValid; }
            set
            {
                // TargetPosition is refreshed only when validity actually flips, so the view
                // switches between NaN and the converted value.
                if(SetProperty(ref _isPositionValid, value))
                {
                    OnPropertyChanged("TargetPosition");
                }
            }
        }

        public double OutputVoltage
        {
            get { return GetOutputVoltage(); }
            set
            {
                // Input is always read as volts, whatever unit the display settings use, and the
                // result is stored as a short until the command sends it.
                _outputVoltage =
                    (short)
                        _unitConverter.FromPhysicalToDeviceUnit(ScaleType.Voltage, Unit.Volts, value);
            }
        }

        public string OutputVoltageUnitDisplayString
        {
            get { return Common.DisplayUnitsHelper.GetScaleUnitString(ScaleType.Voltage, Unit.Volts); }
        }

        public double TargetPosition
        {
            get
            {
                // NaN is what the view shows while the device reports no usable travel range.
                if (!IsPositionValid) return double.NaN;

                return GetTargetPosition();
            }
            set
            {
                // Edits made while the position is invalid are discarded and _targetPosition keeps
                // its previous value.
                if (!IsPositionValid) return;

                _targetPosition =
                    _unitConverter.FromPhysicalToDeviceUnit(ScaleType.Distance, _positionUnit, value);
            }
        }

        public string TargetPositionUnitDisplayString
        {
            // Follows _positionUnit, which GetTargetPosition updates on each read with the device
            // ready.
            get { return Common.DisplayUnitsHelper.GetScaleUnitString(ScaleType.Distance, _positionUnit); }
        }

        public int TargetPositionDecimalPlaces
        {
            get { return Common.DoubleValueRounder.DecimalPlaces(ScaleType.Distance); }
        }

        #endregion

        #region Method - Public

        public void Dispose()
        {
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Unsubscribe(OnEnableStatusChanged);
            _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>().Unsubscribe(OnDeviceReadyStatusChanged);

            _notificationRaised.NotificationRaised -= OnNotificationRaised;
        }

        private bool CanSetPositionCommandExecute()
        {
            return IsPositionValid;
        }

        /// <summary>
        ///     Returns the output voltage from the device in the unit types used by the current settings
        ///     of the overall application.
        /// </summary>
        private double GetOutputVoltage()
        {
            // Returns 0 while the device is not ready, without converting.
            if (_isDeviceRady)
            {
                var conversionResult =
                   _unitConverter.FromDeviceUnitToPhysical(ScaleType.Voltage, _outputVoltage);

                return Common.DoubleValueRounder.Round(conversionResult.Value, ScaleType.Velocity);
            }

            return 0d;
        }

        /// <summary>
        ///     Returns the most recent measured position from the device in the unit types used by the current settings
        ///     of the overall application.
        /// </summary>
        private double GetTargetPosition()
        {
            if (_isDeviceRady)
            {
                var conversionResult = _unitConverter.FromDeviceUnitToPhysical(ScaleType.Distance, _targetPosition);

                // Records the unit so the TargetPosition setter converts back from the same unit;
                // if the converter picks micrometres, a later entry of 250 is read as 250
                // micrometres.
                _positionUnit = conversionResult.UnitType;

                OnPropertyChanged("TargetPositionUnitDisplayString");

                return Common.DoubleValueRounder.Round(conversionResult.Value, ScaleType.Distance);
            }

            return 0d;
        }

        #endregion

        #region Event handling

        private void OnEnableStatusChanged(EnableStatusChangedEventArgs args)
        {
            // Filters on the _iOutputVoltage reference, which is the same object as the device
            // passed to the constructor.
            if (args.Device != _iOutputVoltage)
            {
                return;
            }

            _isDeviceEnabled = args.IsEnabled;

            OnPropertyChanged("IsEnabled");
        }

        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            var args = e as StatusItemChangedEventArgs;

            if (args != null)
            {
                foreach (var statusItemId in args.StatusItemIds)
                {
                    if (statusItemId == StatusItemId.ClosedLoopPositionControl)
                    {
                        _isInClosedLoop = _statusItems.GetStatusItem(StatusItemId.ClosedLoopPositionControl).GetBoolean();
                        OnPropertyChanged("IsInCloseLoop");
                    }
                }

                // Status-item notifications return here and never reach the position check below.
                return;
            }

            // A piezo position change queries the max travel again, which may flip
            // IsPositionValid.
            if (e.NotificationId == NotificationId.PiezoPositionChanged)
            {
                RefreshIsPositionValid();
            }
        }

        private void OnDeviceReadyStatusChanged(DeviceReadyStatusChangedEventArgs args)
        {
            if (args.Device != _iOutputVoltage)
            {
                return;
            }

            _isDeviceRady = args.IsDeviceReady;

            UpdateUI();
        }

        private void OnMoveStatusChanged(MoveStatusChangedEventArgs args)
        {
            if (args.Device != _iOutputVoltage)
            {
                return;
            }

            _isMoving = args.IsMoving;

            OnPropertyChanged("IsEnabled");
        }

        #endregion

        #region Method - Private

        private void RefreshIsPositionValid()
        {
            IsPositionValid = _iMaxTravel == null || _iMaxTravel.GetMaxTravel(TimeSpan.Zero) > 0;
        }

        private void SetOutputVoltageCommandExecute()
        {
            _iOutputVoltage.SetOutputVoltage(_outputVoltage);

            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iOutputVoltage as IDevice, true));
        }

        private void SetPositionCommandExecute()
        {
            // The long target is narrowed to short before it is sent.
            _iPosition.SetPosition((short)_targetPosition);

            // Published with the same device object that the handlers filter on, so this view
            // model's own IsEnabled turns false.
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iOutputVoltage as IDevice, true));
        }

        private void UpdateUI()
        {
            OnPropertyChanged("IsInCloseLoop");
            OnPropertyChanged("OutputVoltage");
            OnPropertyChanged("TargetPosition");
            // IsPositionValid is raised even when its value is unchanged, so views re-read it
            // whenever device readiness changes.
            OnPropertyChanged("IsPositionValid");
        }

        #endregion
    }
}

/*
 * Backs the jog tab: exposes the device's jog max velocity, acceleration and step size in physical
 * units, and starts or stops jog moves. Settings are read from the device's settings provider as
 * integer device units and converted through the unit converter on every get; each getter also
 * records the unit it produced, and the setters convert back using that unit. Move, enable and
 * ready status arrive through the event aggregator and are ignored unless they concern this
 * device. A SettingItemChanged notification reloads all jog settings, and Dispose removes every
 * subscription made in the constructor.
 */
using System;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.EventArguments;
using DotNet_Windows_UI.Models.Settings;
using Events;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;
using IEventAggregator = Common.Events.IEventAggregator;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs
{
    public class JogViewModel : BindableBase, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMove _iMove;
        private readonly INotificationRaised _iNotificationRaise;
        private readonly ISettingsProvider _iSettingsProvider;
        private readonly IStop _iStop;
        private readonly IUnitConverter _iUnitConverter;
        private EditableIntegerSetting _accelerationSetting;
        /// <summary>
        /// Unit from the last successful conversion to physical; the matching setter converts input
        /// back using it, so a value is read in the unit last displayed.
        /// </summary>
        private Unit _accelerationUnit;
        private string _accelerationUnitDisplayString;
        private bool _disposed;
        private bool _isDeviceEnabled;
        /// <summary>
        /// Starts false, so value getters return 0 until a ready event for this device arrives.
        /// </summary>
        private bool _isDeviceRady;
        private bool _isForwardButtonPressed;
        private bool _isMoving;
        private bool _isReverseButtonPressed;
        private EditableEnumDeviceSetting _jogMode;
        private EditableIntegerSetting _jogStepSetting;
        private Unit _jogStepUnit;
        private string _jogStepUnitDisplayString;
        private EditableIntegerSetting _maxVelocitySetting;
        private Unit _maxVelocityUnit;
        private string _maxVelocityUnitDisplayString;
        /// <summary>
        /// Overwritten in the constructor from the device's jog.stopMode setting.
        /// </summary>
        private StopMode _selectedStopMode = StopMode.Immediate;
        /// <summary>
        /// The JogMode value that means continuous jogging; any other value is treated as step
        /// mode.
        /// </summary>
        private readonly string _jogStepDisableMode = "Continuous";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">Device object</param>
        public JogViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            _iMove = device as IMove;
            _iNotificationRaise = device as INotificationRaised;
            _iUnitConverter = device as IUnitConverter;
            _iSettingsProvider = device as ISettingsProvider;
            _iStop = device as IStop;
            _eventAggregator = eventAggregator;

            if (_iMove == null)
                throw new ArgumentNullException("_iMove cannot be null.");
            if (_iNotificationRaise == null)
                throw new ArgumentNullException("_iNotificationRaise cannot be null.");
            if (_iUnitConverter == null)
                throw new ArgumentNullException("_iUnitConverter cannot be null.");
            if (_iSettingsProvider == null)
                throw new ArgumentNullException("_iSettingsProvider cannot be null.");
            if (_iStop == null)
                throw new ArgumentNullException("_iStop cannot be null.");

            // intialize settings
            _maxVelocitySetting = _iSettingsProvider.Settings.GetSetting("jog.maxVelocity", TimeSpan.Zero) as EditableIntegerSetting;
            _accelerationSetting = _iSettingsProvider.Settings.GetSetting("jog.acceleration", TimeSpan.Zero) as EditableIntegerSetting;
            _jogStepSetting = _iSettingsProvider.Settings.GetSetting("jog.stepSize", TimeSpan.Zero) as EditableIntegerSetting;

            var jogMode = _iSettingsProvider.Settings.GetSetting("jog.mode", TimeSpan.Zero) as EditableIntegerSetting;
            // Wrapped once here; later setting changes are pushed into this same object rather
            // than replacing it.
            _jogMode = DeviceSettingFactory.Create(jogMode, jogMode.DisplayName, _iSettingsProvider, _iUnitConverter) as EditableEnumDeviceSetting;

            var jogStopMode = _iSettingsProvider.Settings.GetSetting("jog.stopMode", TimeSpan.Zero) as EditableIntegerSetting;
            // The device's integer setting is cast directly to the StopMode enum.
            _selectedStopMode = (StopMode)jogStopMode.Value;

            var iStatusItems = device as IStatusItems;
            // Initial enable state; later changes come only from EnableStatusChangedEvent.
            _isDeviceEnabled = iStatusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();

            JogForwardCommand = new DelegateCommand(JogForwardCommandExecute);
            JogReverseCommand = new DelegateCommand(JogReverseCommandExecute);

            _eventAggregator.GetEvent<MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<EnableStatusChangedEvent>().Subscribe(OnEnableStatusChanged);
            _eventAggregator.GetEvent<DeviceReadyStatusChangedEvent>().Subscribe(OnDeviceReadyStatusChanged);
            _iNotificationRaise.NotificationRaised += NotificationRaise_NotificationRaised;
        }

        public DelegateCommand JogForwardCommand { get; }

        public DelegateCommand JogReverseCommand { get; }

        /// <summary>
        /// Gets or sets the Acceleration value
        /// </summary>
        public double Acceleration
        {
            get => GetAccelerationValue();
            set
            {
                ScaleType scaleType = _accelerationSetting.ScaleType;
                // Writes back in device units using the unit last shown by the getter; if the
                // getter has not converted yet, the field still holds the default unit.
                _accelerationSetting.Value = _iUnitConverter.FromPhysicalToDeviceUnit(scaleType, _accelerationUnit, value);
            }
        }

        /// <summary>
        /// Gets the Acceleration unit displayString
        /// </summary>
        public string AccelerationUnitDisplayString => _accelerationUnitDisplayString;

        /// <summary>
        /// Gets or sets the value of whether the forward button is pressed
        /// </summary>
        public bool IsForwardButtonPressed
        {
            get => _isForwardButtonPressed;
            set
            {
                // The move or stop below runs on every set, even when the value did not change.
                SetProperty(ref _isForwardButtonPressed, value);

                // Only continuous mode reacts to press and release: press starts a forward jog,
                // release stops with the selected stop mode; in step mode only the flag is stored.
                if (_jogMode.Value == _jogStepDisableMode && value)
                {
                    _iMove.Move(MoveMode.JogForward, 0, TimeSpan.Zero);
                }
                else if (_jogMode.Value == _jogStepDisableMode && !value)
                {
                    _iStop.Stop(_selectedStopMode, TimeSpan.Zero);
                }
            }
        }

        /// <summary>
        /// Raised by the move and enable handlers, since it has no backing field of its own.
        /// </summary>
        public bool IsEnabled => !_isMoving && _isDeviceEnabled;

        /// <summary>
        /// Gets a value whether the device is in jog step mode
        /// </summary>
        public bool IsJogStepEnabled => _jogMode.Value != _jogStepDisableMode;

        /// <summary>
        /// Gets or sets the value of whether the reverse button is pressed
        /// </summary>
        public bool IsReverseButtonPressed
        {
            get => _isReverseButtonPressed;
            set
            {
                SetProperty(ref _isReverseButtonPressed, value);

                // Same press-to-move, release-to-stop rule as the forward button, with a reverse
                // jog.
                if (_jogMode.Value == _jogStepDisableMode && value)
                {
                    _iMove.Move(MoveMode.JogReverse, 0, TimeSpan.Zero);
                }
                else if (_jogMode.Value == _jogStepDisableMode && !value)
                {
                    _iStop.Stop(_selectedStopMode, TimeSpan.Zero);
                }
            }
        }

        public EditableEnumDeviceSetting JogMode => _jogMode;

        /// <summary>
        /// Gets or sets the jog step value
        /// </summary>
        public double JogStep
        {
            get => GetJogStepValue();
            set
            {
                ScaleType scaleType = _jogStepSetting.ScaleType;
                _jogStepSetting.Value = _iUnitConverter.FromPhysicalToDeviceUnit(scaleType, _jogStepUnit, value);
            }
        }

        /// <summary>
        /// Gets the jog step unit displayString
        /// </summary>
        public string JogStepUnitDisplayString => _jogStepUnitDisplayString;

        /// <summary>
        /// Gets or sets the MaxVelocity value
        /// </summary>
        public double MaxVelocity
        {
            get => GetMaxVelocityValue();
            set
            {
                ScaleType scaleType = _maxVelocitySetting.ScaleType;
                _maxVelocitySetting.Value = _iUnitConverter.FromPhysicalToDeviceUnit(scaleType, _maxVelocityUnit, value);
            }
        }

        /// <summary>
        /// Gets the MaxVelocity unit displayString
        /// </summary>
        public string MaxVelocityUnitDisplayString => _maxVelocityUnitDisplayString;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls harmless; subscriptions are removed only on the
        /// disposing path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
                    _eventAggregator.GetEvent<EnableStatusChangedEvent>().Unsubscribe(OnEnableStatusChanged);
                    _eventAggregator.GetEvent<DeviceReadyStatusChangedEvent>().Unsubscribe(OnDeviceReadyStatusChanged);
                    _iNotificationRaise.NotificationRaised -= NotificationRaise_NotificationRaised;
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Besides returning the value, updates the stored unit and its display string and raises
        /// that string's change, so the unit label follows whatever unit the converter picked.
        /// </summary>
        private double GetAccelerationValue()
        {
            if (_isDeviceRady)
            {
                ScaleType scaleType = _accelerationSetting.ScaleType;
                // The setting's value is cast to int before conversion; the result is rounded
                // according to the scale type.
                UnitConversionResult result = _iUnitConverter.FromDeviceUnitToPhysical(scaleType, (int)_accelerationSetting.Value);
                _accelerationUnit = result.UnitType;
                _accelerationUnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(scaleType, result.UnitType);
                OnPropertyChanged("AccelerationUnitDisplayString");
                return DoubleValueRounder.Round(result.Value, scaleType);
            }

            // When not ready, the unit and display string keep their previous values.
            return 0;
        }

        /// <summary>
        /// Same conversion and unit bookkeeping as GetAccelerationValue, for the jog step.
        /// </summary>
        private double GetJogStepValue()
        {
            if (_isDeviceRady)
            {
                ScaleType scaleType = _jogStepSetting.ScaleType;
                UnitConversionResult result = _iUnitConverter.FromDeviceUnitToPhysical(scaleType, (int)_jogStepSetting.Value);
                _jogStepUnit = result.UnitType;
                _jogStepUnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(scaleType, result.UnitType);
                OnPropertyChanged("JogStepUnitDisplayString");
                return DoubleValueRounder.Round(result.Value, scaleType);
            }

            return 0;
        }

        /// <summary>
        /// Same conversion and unit bookkeeping as GetAccelerationValue, for max velocity.
        /// </summary>
        private double GetMaxVelocityValue()
        {
            if (_isDeviceRady)
            {
                ScaleType scaleType = _maxVelocitySetting.ScaleType;
                UnitConversionResult result = _iUnitConverter.FromDeviceUnitToPhysical(scaleType, (int)_maxVelocitySetting.Value);
                _maxVelocityUnit = result.UnitType;
                _maxVelocityUnitDisplayString = DisplayUnitsHelper.GetScaleUnitString(scaleType, result.UnitType);
                OnPropertyChanged("MaxVelocityUnitDisplayString");
                return DoubleValueRounder.Round(result.Value, scaleType);
            }

            return 0;
        }

        private void JogForwardCommandExecute()
        {
            _iMove.Move(MoveMode.JogForward, 0, TimeSpan.Zero);
            // Announces the move to every subscriber, including this view model, whose
            // OnMoveStatusChanged then sets _isMoving and disables the controls.
            _eventAggregator.GetEvent<MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iMove as IDevice, true));
        }

        private void JogReverseCommandExecute()
        {
            _iMove.Move(MoveMode.JogReverse, 0, TimeSpan.Zero);
            _eventAggregator.GetEvent<MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iMove as IDevice, true));
        }

        private void NotificationRaise_NotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // A setting change reloads every jog setting and then refreshes the UI.
            if (e.NotificationId == NotificationId.SettingItemChanged)
            {
                _maxVelocitySetting = _iSettingsProvider.Settings.GetSetting("jog.maxVelocity", TimeSpan.Zero) as EditableIntegerSetting;
                _accelerationSetting = _iSettingsProvider.Settings.GetSetting("jog.acceleration", TimeSpan.Zero) as EditableIntegerSetting;
                _jogStepSetting = _iSettingsProvider.Settings.GetSetting("jog.stepSize", TimeSpan.Zero) as EditableIntegerSetting;
                EditableIntegerSetting jogMode = _iSettingsProvider.Settings.GetSetting("jog.mode", TimeSpan.Zero) as EditableIntegerSetting;
                // A null mode or stop-mode lookup keeps the previous value, while the three
                // numeric settings are assigned even if the lookup gives null.
                if (jogMode != null)
                {
                    _jogMode.UpdateInternalSetting(jogMode);
                }

                EditableIntegerSetting selectedJogStop = _iSettingsProvider.Settings.GetSetting("jog.stopMode", TimeSpan.Zero) as EditableIntegerSetting;
                if (selectedJogStop != null)
                {
                    _selectedStopMode = (StopMode)selectedJogStop.Value;
                }

                UpdateUI();
            }
        }

        private void OnDeviceReadyStatusChanged(DeviceReadyStatusChangedEventArgs args)
        {
            // Events are shared across devices; comparing against this device's reference filters
            // out others.
            if (args.Device != _iMove)
            {
                return;
            }

            _isDeviceRady = args.IsDeviceReady;
            // Re-raising the value properties makes bindings read the getters again, which now
            // convert instead of returning 0.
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

            // Set true by this class's own jog commands.
            _isMoving = args.IsMoving;
            OnPropertyChanged("IsEnabled");
        }

        /// <summary>
        /// Unit display strings are not raised here; the getters raise them when the bindings
        /// re-read the values.
        /// </summary>
        private void UpdateUI()
        {
            OnPropertyChanged("MaxVelocity");
            OnPropertyChanged("Acceleration");
            OnPropertyChanged("JogStep");
            OnPropertyChanged("IsJogStepEnabled");
        }
    }
}

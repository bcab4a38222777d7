/*
 * Backs the Zero button of a device window. The command runs only while the device is enabled and
 * not moving. Both conditions are tracked from the shared MoveStatusChanged and
 * EnableStatusChanged events for this device. The enabled flag starts from the device's status
 * item, and the moving flag starts false. Dispose removes the two subscriptions.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;

    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.EventArguments;

    /// <summary>
    /// Zero button that can run only while the device is enabled and not moving, as the home
    /// button does.
    /// </summary>
    public class ZeroViewModel : BindableBase, IDisposable
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        private readonly IZero _iZero;

        private readonly IStatusItems _statusItems;

        private bool _isDeviceEnabled;

        private bool _isMoving;
        #endregion

        #region Constructors and Destructors

        public ZeroViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Both casts apply to the same device object. A device that lacks either feature makes
            // the constructor throw NullReferenceException.
            _iZero = device as IZero;
            _statusItems = device as IStatusItems;

            if (_iZero == null)
            {
                throw new NullReferenceException("_iZero cannot be null.");
            }

            if (_statusItems == null)
            {
                throw new NullReferenceException("_statusItems cannot be null.");
            }

            _isDeviceEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();

            // CanZeroDevice reads the two flags that the event handlers update, and each handler
            // raises CanExecuteChanged again after a change.
            ZeroCommand = new DelegateCommand(ZeroDevice, CanZeroDevice);
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Subscribe(OnEnableStatusChanged);
        }

        #endregion

        #region Public Properties

        public DelegateCommand ZeroCommand { get; }
        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Unsubscribe(OnEnableStatusChanged);
        }
        #endregion

        #region Methods

        private bool CanZeroDevice()
        {
            return !_isMoving && _isDeviceEnabled;
        }

        private void ZeroDevice()
        {
            // Announcing the move before SetZero lets the subscribers, this one included, treat
            // the device as moving, so CanZeroDevice turns false.
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iZero as IDevice, true));

            _iZero.SetZero(TimeSpan.Zero);
        }

        private void OnEnableStatusChanged(EnableStatusChangedEventArgs args)
        {
            // Events from the aggregator are shared by all devices, so events for other devices
            // are skipped by comparing references with this device.
            if (args.Device != _iZero)
            {
                return;
            }

            _isDeviceEnabled = args.IsEnabled;
            ZeroCommand.RaiseCanExecuteChanged();
        }

        private void OnMoveStatusChanged(MoveStatusChangedEventArgs args)
        {
            if (args.Device != _iZero)
            {
                return;
            }

            _isMoving = args.IsMoving;
            ZeroCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}

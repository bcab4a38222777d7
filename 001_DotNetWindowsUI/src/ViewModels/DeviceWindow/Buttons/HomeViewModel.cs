/*
 * Drives a Home button whose availability depends on whether the device is enabled and whether it
 * is moving. It does not watch device notifications itself. Instead it subscribes to move-status
 * and enable-status events on the shared event aggregator and keeps only those about its own
 * device. Executing the command first publishes a move-started event for this device and then
 * calls Home. Dispose unsubscribes both handlers from the aggregator.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;

    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.EventArguments;

    public class HomeViewModel : BindableBase, IDisposable
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        private readonly IHome _iHome;

        private readonly INotificationRaised _notificationRaised;

        private readonly IStatusItems _statusItems;

        private bool _isDeviceEnabled;

        private bool _isMoving;
        #endregion

        #region Constructors and Destructors

        public HomeViewModel(IDevice device, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _iHome = device as IHome;
            _statusItems = device as IStatusItems;
            _notificationRaised = device as INotificationRaised;

            if (_iHome == null)
            {
                throw new NullReferenceException("_iHome cannot be null.");
            }

            if (_statusItems == null)
            {
                throw new NullReferenceException("_statusItems cannot be null.");
            }

            if (_notificationRaised == null)
            {
                throw new NullReferenceException("_notificationRaised cannot be null.");
            }

            // Enabled is read once here; _isMoving starts false, so the button is available as
            // soon as the device is enabled and stays so until a move event arrives.
            _isDeviceEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();

            HomeCommand = new DelegateCommand(HomeDevice, CanHomeDevice);
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Subscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Subscribe(OnEnableStatusChanged);
        }

        #endregion

        #region Public Properties

        public DelegateCommand HomeCommand { get; }
        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Unsubscribe(OnMoveStatusChanged);
            _eventAggregator.GetEvent<Events.EnableStatusChangedEvent>().Unsubscribe(OnEnableStatusChanged);
        }
        #endregion

        #region Methods

        private bool CanHomeDevice()
        {
            // Both conditions must hold; for example, enabled true and moving true gives false,
            // and enabled true and moving false gives true.
            return !_isMoving && _isDeviceEnabled;
        }

        private void HomeDevice()
        {
            // The move is announced before Home is called, so subscribers for this device, this
            // view model included, can mark it as moving and disable their commands.
            _eventAggregator.GetEvent<Events.MoveStatusChangedEvent>().Publish(new MoveStatusChangedEventArgs(_iHome as IDevice, true));

            _iHome.Home(TimeSpan.Zero);
        }

        private void OnEnableStatusChanged(EnableStatusChangedEventArgs args)
        {
            // The aggregator events are shared by every device window, so only events whose Device
            // is this same object are acted on; the comparison is by reference.
            if (args.Device != _iHome)
            {
                return;
            }

            _isDeviceEnabled = args.IsEnabled;
            // CanHomeDevice is not re-queried by itself, so each change to a gating flag must
            // raise CanExecuteChanged for the button to refresh.
            HomeCommand.RaiseCanExecuteChanged();
        }

        private void OnMoveStatusChanged(MoveStatusChangedEventArgs args)
        {
            if (args.Device != _iHome)
            {
                return;
            }

            _isMoving = args.IsMoving;
            HomeCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}

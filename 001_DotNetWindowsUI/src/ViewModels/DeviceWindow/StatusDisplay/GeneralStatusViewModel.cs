/*
 * Base view model for one status item of a device: it holds display strings for a name, value and
 * unit, and routes two event sources to virtual hooks that derived classes override. Device-ready
 * events come through the event aggregator and are filtered to this device before IsDeviceRady is
 * updated and DeviceReadyStatusChanged runs. Device notifications go to OnNotificationRaised,
 * which calls OnStatusChanged when a status-item notification lists this instance's StatusItemId,
 * then OnStatusItemChanged, and finally HandleNotification for every notification. Both
 * subscriptions are made in the constructor and removed in Dispose.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using System;

    using DotNet_Windows_UI.EventArguments;

    public class GeneralStatusViewModel : Common.BindableBase, IDisposable
    {
        #region Constants

        /// <summary>
        /// Placeholder value that ClearStatusValue shows when no reading is available.
        /// </summary>
        private const string ClearStatusDescription = "-";

        #endregion

        #region Fields

        protected readonly IEventAggregator _eventAggregator;

        protected readonly INotificationRaised _iNotificationRaised;

        protected readonly IStatusItems _iStatusItems;

        /// <summary>
        /// The status item this instance displays; OnStatusChanged fires only for notifications
        /// that list this id.
        /// </summary>
        protected readonly StatusItemId _statusItemId;

        protected string _statusName;
        protected string _statusValue;
        protected string _statusUnit;

        private bool _isDeviceRady;
        private bool _isPrimary;

        #endregion

        #region Constructors

        public GeneralStatusViewModel(IDevice device, IEventAggregator eventAggregator, StatusItemId statusItemId)
        {
            _statusItemId = statusItemId;

            _eventAggregator = eventAggregator;

            _iNotificationRaised = device as INotificationRaised;
            _iStatusItems = device as IStatusItems;

            // Both interfaces are used by the handlers, so construction fails here, before any
            // subscription is made, leaving nothing attached that would need Dispose.
            if (_iStatusItems == null) throw new ArgumentNullException("_iStatusItems cannot be null.");
            if (_iNotificationRaised == null) throw new ArgumentNullException("_iNotificationRaised cannot be null.");

            _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>().Subscribe(OnDeviceReadyStatusChanged);
            _iNotificationRaised.NotificationRaised += OnNotificationRaised;
        }

        #endregion

        #region Properties

        public bool IsDeviceRady
        {
            get { return _isDeviceRady; }
            set { SetProperty(ref _isDeviceRady, value); }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { SetProperty(ref _isPrimary, value); }
        }

        public string StatusName
        {
            get { return _statusName; }
            protected set { SetProperty(ref _statusName, value); }
        }

        public string StatusValue
        {
            get { return _statusValue; }
            protected set { SetProperty(ref _statusValue, value); }
        }

        public string StatusUnit
        {
            get { return _statusUnit; }
            protected set { SetProperty(ref _statusUnit, value); }
        }

        #endregion

        #region Method - Public

        public void Dispose()
        {
            _eventAggregator.GetEvent<Events.DeviceReadyStatusChangedEvent>()
                .Unsubscribe(OnDeviceReadyStatusChanged);

            _iNotificationRaised.NotificationRaised -= OnNotificationRaised;
        }

        #endregion

        #region Method - Protected

        /// <summary>
        /// Assigns through the StatusValue property rather than the field so bound views are told
        /// about the dash.
        /// </summary>
        protected void ClearStatusValue()
        {
            StatusValue = ClearStatusDescription;
        }

        /// <summary>
        /// Empty hooks; derived classes override only the ones they need, and the base does nothing
        /// for the rest.
        /// </summary>
        protected virtual void DeviceReadyStatusChanged(DeviceReadyStatusChangedEventArgs args)
        {
        }

        protected virtual void HandleNotification(NotificationRaisedEventArgs e)
        {
        }

        protected virtual void OnStatusChanged()
        {
        }

        protected virtual void OnStatusItemChanged(StatusItemChangedEventArgs args)
        {
        }

        #endregion

        #region Event handling

        private void OnDeviceReadyStatusChanged(DeviceReadyStatusChangedEventArgs args)
        {
            // The aggregator event is shared by all devices; comparing the sender with this
            // device's IStatusItems reference, the same object as the device, drops events from
            // other devices.
            if (args.Device != _iStatusItems)
            {
                return;
            }

            IsDeviceRady = args.IsDeviceReady;

            DeviceReadyStatusChanged(args);
        }

        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            var args = e as StatusItemChangedEventArgs;

            if (args != null)
            {
                // OnStatusChanged runs once per matching entry, so an id listed twice in one
                // notification triggers it twice.
                foreach (var statusItemId in args.StatusItemIds)
                {
                    if (statusItemId == _statusItemId)
                    {
                        OnStatusChanged();
                    }
                }

                // Runs for every status-item notification, whether or not it lists this instance's
                // item.
                OnStatusItemChanged(args);
            }

            // Receives every notification, including status-item ones already passed to the hooks
            // above.
            HandleNotification(e);
        }

        #endregion
    }
}

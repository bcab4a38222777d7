/*
 * Shows whether a device is enabled and lets a bound button switch it on or off. The constructor
 * casts one device object to three feature interfaces, reads the current Enabled status item, and
 * then subscribes to the device's notifications. When the device reports a change to Enabled, the
 * handler re-reads the value, updates the cached flag and raises IsEnabled. The command sends the
 * opposite of that cached flag. Dispose must be called to detach the handler from the device's
 * event.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;
    using System.Windows.Input;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.Constants;

    public class EnableViewModel : BindableBase, IDisposable
    {
        #region Fields

        private readonly IEnableState _enableState;

        private readonly INotificationRaised _notificationRaised;

        private readonly IStatusItems _statusItems;

        private bool _isEnabled;

        #endregion

        #region Constructors and Destructors

        public EnableViewModel(IDevice device)
        {
            // The same device is cast to each interface in turn; a device missing any one of them
            // leaves that field null, and the checks below throw before anything is subscribed.
            _enableState = device as IEnableState;
            _statusItems = device as IStatusItems;
            _notificationRaised = device as INotificationRaised;

            if (_enableState == null)
            {
                throw new ArgumentNullException("_enableState cannot be null.");
            }

            if (_statusItems == null)
            {
                throw new ArgumentNullException("_statusItems cannot be null.");
            }

            if (_notificationRaised == null)
            {
                throw new ArgumentNullException("_notificationRaised cannot be null.");
            }

            // Seeds the cache before subscribing, so IsEnabled has a value before the first
            // notification arrives.
            _isEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();

            _notificationRaised.NotificationRaised += OnNotificationRaised;

            EnableDisableCommand = new DelegateCommand(EnableDisableDevice);
        }
        #endregion

        #region Public Properties

        public ICommand EnableDisableCommand { get; private set; }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }
        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
            _notificationRaised.NotificationRaised -= OnNotificationRaised;
        }

        #endregion

        #region Methods

        private void EnableDisableDevice()
        {
            // The choice uses the cached flag, which changes only when the device reports Enabled,
            // so two clicks before that report both send the same request.
            if (_isEnabled)
            {
                _enableState.SetEnableState(EnableState.Disabled, Log.DefaultTimeout);
            }
            else
            {
                _enableState.SetEnableState(EnableState.Enabled, Log.DefaultTimeout);
            }
        }

        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // Only status-change notifications matter here; any other notification type fails the
            // cast and is ignored.
            var args = e as StatusItemChangedEventArgs;
            if (args != null)
            {
                foreach (var item in args.StatusItemIds)
                {
                    switch (item)
                    {
                        case StatusItemId.Enabled:
                            // The new value is read back from the device's status items rather
                            // than taken from the event arguments.
                            _isEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();
                            OnPropertyChanged("IsEnabled");
                            break;
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * Lets a button switch a piezo device between open-loop and closed-loop position control. The
 * constructor casts the device to five feature interfaces and caches three flags: enabled, in
 * closed loop, and whether closed loop is permitted, which means a nonzero maximum travel. Device
 * notifications keep these caches current. Each change raises the matching property and also
 * CanSwitchControlMode, which the command observes to decide whether it can run. Dispose must be
 * called to detach the notification handler.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons
{
    using System;
    using System.Windows.Input;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;
    using Thorlabs.MotionControl.XA.Piezo;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.Constants;

    public class PositionControlModeViewModel : BindableBase, IDisposable
    {
        #region Fields

        private readonly IEnableState _enableState;

        private readonly IMaxTravel _iMaxTravel;

        private readonly IPositionControlMode _iPositionControlMode;

        private readonly INotificationRaised _notificationRaised;

        private readonly IStatusItems _statusItems;

        private bool _isEnabled;

        private bool _isInClosedLoop;

        private bool _isClosedLoopPermitted;

        #endregion

        #region Constructors and Destructors

        public PositionControlModeViewModel(IDevice device)
        {
            _enableState = device as IEnableState;
            _statusItems = device as IStatusItems;
            _notificationRaised = device as INotificationRaised;
            _iMaxTravel = device as IMaxTravel;
            _iPositionControlMode = device as IPositionControlMode;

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

            if (_iMaxTravel == null)
            {
                throw new ArgumentNullException("_iMaxTravel cannot be null.");
            }

            if (_iPositionControlMode == null)
            {
                throw new ArgumentNullException("_iPositionControlMode cannot be null.");
            }

            _isEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();
            // Both flags are seeded before the handler is attached, so the properties have values
            // before the first notification.
            _isInClosedLoop = _statusItems.GetStatusItem(StatusItemId.ClosedLoopPositionControl).GetBoolean();

            _notificationRaised.NotificationRaised += OnNotificationRaised;

            // ObservesProperty links the command to CanSwitchControlMode, so every path that
            // changes an input of that property raises "CanSwitchControlMode" explicitly.
            SwitchControlModeCommand = new DelegateCommand(SwitchControlModeCommandExecute, CanSwitchControlModeCommandExecute).ObservesProperty(() => CanSwitchControlMode);

            // Runs after the command exists, so the CanSwitchControlMode notification it raises
            // reaches the command.
            RefreshMaxTravel();
        }

        private void RefreshMaxTravel()
        {
            // Any nonzero maximum travel, for example 20, permits closed loop; a value of exactly
            // 0 forbids it. The value is read from the device on each call.
            _isClosedLoopPermitted = _iMaxTravel.GetMaxTravel(TimeSpan.Zero) != 0;
            OnPropertyChanged("IsClosedLoopPermitted");

            OnPropertyChanged("CanSwitchControlMode");
        }
        #endregion

        #region Public Properties

        public bool CanSwitchControlMode
        {
            get
            {
                // An enabled device already in closed loop can always switch back, even when
                // closed loop is not permitted. For example, enabled, max travel 0 and in closed
                // loop gives true, while enabled, max travel 0 and in open loop gives false; a
                // disabled device always gives false.
                return IsEnabled && (IsClosedLoopPermitted || IsInCloseLoop);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }

        public bool IsInCloseLoop
        {
            get
            {
                return _isInClosedLoop;
            }
        }

        public bool IsClosedLoopPermitted
        {
            get
            {
                return _isClosedLoopPermitted;
            }
        }

        public ICommand SwitchControlModeCommand { get; private set; }

        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
            _notificationRaised.NotificationRaised -= OnNotificationRaised;
        }
        #endregion

        #region Methods

        private bool CanSwitchControlModeCommandExecute()
        {
            return CanSwitchControlMode;
        }

        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            // Status-change notifications update the cached flags, and any other notification is
            // checked for a maximum travel change.
            var args = e as StatusItemChangedEventArgs;
            if (args != null)
            {
                foreach (var item in args.StatusItemIds)
                {
                    switch (item)
                    {
                        case StatusItemId.ClosedLoopPositionControl:
                            _isInClosedLoop = _statusItems.GetStatusItem(StatusItemId.ClosedLoopPositionControl).GetBoolean();
                            OnPropertyChanged("IsInCloseLoop");
                            OnPropertyChanged("CanSwitchControlMode");
                            break;
                        case StatusItemId.Enabled:
                            _isEnabled = _statusItems.GetStatusItem(StatusItemId.Enabled).GetBoolean();
                            OnPropertyChanged("IsEnabled");
                            OnPropertyChanged("CanSwitchControlMode");
                            break;
                    }
                }
            }
            else
            {
                // A new maximum travel can grant or revoke permission for closed loop, so it is
                // re-read and CanSwitchControlMode is re-raised.
                if (e.NotificationId == NotificationId.PiezoMaxTravelChanged)
                {
                    RefreshMaxTravel();
                }
            }
        }

        private void SwitchControlModeCommandExecute()
        {
            // This picks the opposite of the cached loop state. The cache changes only when the
            // device reports ClosedLoopPositionControl.
            if (IsInCloseLoop)
            {
                _iPositionControlMode.SetPositionControlMode(Thorlabs.MotionControl.XA.Piezo.PositionControlMode.OpenLoop, TimeSpan.Zero);
            }
            else
            {
                _iPositionControlMode.SetPositionControlMode(Thorlabs.MotionControl.XA.Piezo.PositionControlMode.ClosedLoop, TimeSpan.Zero);
            }
        }
        #endregion
    }
}

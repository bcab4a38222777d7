/*
 * Builds the view model behind a window for one device. The constructor asks each creator manager
 * for status indicator providers, status monitors, control buttons and control tabs for the
 * device, and keeps the results that are not null. It then chooses one status monitor as the
 * primary one and works out whether the device is ready to use. CloseRequest is raised when the
 * device manager reports that this device has closed, or when the user confirms the alert shown
 * after the device is detached. Dispose unhooks the handlers, disposes the created views and view
 * models, closes any open settings window and closes the device through the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Controls.WindowMessageBox;
using DotNet_Windows_UI.EventArguments;
using Events;
using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.Models.Settings;
using DotNet_Windows_UI.ViewModels.DeviceWindow;
using DotNet_Windows_UI.ViewModels.DeviceWindow.Creators;
using DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons;
using DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs;
using DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors;
using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay;
using Thorlabs.MotionControl.XA;
using Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels
{
    /// <summary>
    /// Implements IClosable through CloseRequest and IDisposable through Dispose, which also closes
    /// the device.
    /// </summary>
    public class SingleChannelDeviceViewModel : BindableBase, IClosable, IDisposable
    {
        private readonly ConnectedProductViewModel _connectedProductViewModel;
        private readonly FrameworkElement[] _controlButtons;
        private readonly ITableViewItem[] _controlTabs;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDevice _device;
        private readonly IDeviceManager _deviceManager;
        private readonly Dispatcher _dispatcher;
        private readonly ImageSource _parentDeviceImage;
        private readonly string _parentPartNumber;
        private readonly IDeviceSettingUserErrorsProvider _deviceSettingUserErrorsProvider;
        private readonly IDeviceSettingStateChangedHandler _deviceSettingStateChangedHandler;
        private readonly StatusBarViewModel _statusBarViewModel;
        private readonly GeneralStatusView[] _statusMonitors;
        private readonly IViewLocator _viewLocator;
        /// <summary>
        /// Backing field for IsDeviceReady; it is written only through the property, so each change
        /// is published.
        /// </summary>
        private bool _isDeviceReady;
        /// <summary>
        /// Monitor exposed as MainStatusMonitor; it stays null when no creator produced a monitor
        /// for this device.
        /// </summary>
        private GeneralStatusView _mainStatusMonitor;
        /// <summary>
        /// Settings window currently open, or null; OnSettingsWindowClosed resets it so the next
        /// command opens a new window.
        /// </summary>
        private Window _settingWindow;
        private readonly IStatusIndicatorProvider[] _statusIndicatorProviders;

        internal SingleChannelDeviceViewModel(IDevice device, IDeviceManager deviceManager, IViewLocator viewLocator, IEventAggregator eventAggregator,
            Dispatcher dispatcher, ImageSource parentDeviceImage, string parentPartNumber,
            IDeviceSettingUserErrorsProvider deviceSettingUserErrorsProvider, IDeviceSettingStateChangedHandler deviceSettingStateChangedHandler)
	    {
		    _device = device;
            _deviceManager = deviceManager;
            // OnDeviceClosed removes this handler once the manager reports that this device has
            // closed.
            _deviceManager.DeviceClosed += OnDeviceClosed;
            _viewLocator = viewLocator;
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
            _parentPartNumber = parentPartNumber;
            _parentDeviceImage = parentDeviceImage;
            _deviceSettingUserErrorsProvider = deviceSettingUserErrorsProvider;
            _deviceSettingStateChangedHandler = deviceSettingStateChangedHandler;
            // Removed on the first matching detach in OnDeviceDetached, or in Dispose.
            _eventAggregator.GetEvent<DeviceDetachedEvent>().Subscribe(OnDeviceDetached);

            _statusBarViewModel = new StatusBarViewModel(device, eventAggregator);

            // A creator returns null when its item does not apply to this device; those results
            // are skipped, so any of these arrays can be empty.
            var statusIndicatorProviders = new List<IStatusIndicatorProvider>();
            var statusIndicatorCreatorManager = new StatusIndicatorProviderCreatorManager();
            foreach (var indicatorProviderCreator in statusIndicatorCreatorManager.GetAllCreators())
            {
                var indicatorProvider = indicatorProviderCreator.CreateIndicatorProvider(device);
                if (indicatorProvider != null)
                {
                    statusIndicatorProviders.Add(indicatorProvider);
                }
            }

            _statusIndicatorProviders = statusIndicatorProviders.ToArray();

            var statusMonitors = new List<GeneralStatusView>();
            var statusMonitorCreatorManager = new StatusMonitorCreatorManager(eventAggregator);
            foreach (var creator in statusMonitorCreatorManager.GetAllCreators())
            {
                var statusMonitor = creator.CreateView(device);
                if (statusMonitor != null)
                {
                    statusMonitors.Add(statusMonitor);
                    // IsPrimary is watched on every monitor, so that promoting one monitor demotes
                    // the others in StatusMonitor_IsPrimaryChanged.
                    var isPrimaryDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(GeneralStatusView.IsPrimaryProperty, typeof(GeneralStatusView));
                    isPrimaryDescriptor.AddValueChanged(statusMonitor, StatusMonitor_IsPrimaryChanged);
                }
            }

            _statusMonitors = statusMonitors.ToArray();

            if (statusMonitors.Count > 0)
            {
                var primaryMonitor = _statusMonitors.FirstOrDefault(monitor => monitor.IsPrimary);
                if (primaryMonitor != null)
                {
                    _mainStatusMonitor = primaryMonitor;
                }
                else
                {
                    _mainStatusMonitor = statusMonitors[0];
                    _mainStatusMonitor.IsPrimary = true;                       
                }
            }

            var controlButtons = new List<FrameworkElement>();
            var controlButtonsCreatorManager = new ControlButtonsCreatorManager(eventAggregator);
            foreach (var creator in controlButtonsCreatorManager.GetAllCreators())
            {
                var controlButton = creator.CreateView(device);
                if (controlButton != null)
                {
                    controlButtons.Add(controlButton);
                }
            }

            _controlButtons = controlButtons.ToArray();

            var controlTabs = new List<ITableViewItem>();
            var tableViewCreatorManager = new ControlTabsCreatorManager(eventAggregator);
            foreach (var creator in tableViewCreatorManager.GetAllCreators())
            {
                var view = creator.CreateView(device);
                if (view != null)
                {
                    controlTabs.Add(view);
                }
            }

            _controlTabs = controlTabs.ToArray();

            // Integrated products are excluded even when they implement IConnectedProduct, so they
            // get no connected product view model.
            if (_device is IConnectedProduct && !DeviceHelper.IsIntegratedProduct(device.DeviceType))
            {
                _connectedProductViewModel = new ConnectedProductViewModel( (IConnectedProduct)_device );
                _connectedProductViewModel.SelectionActive += OnSelectionActive;
            }

            ShowSettingsCommand = new DelegateCommand(ShowSettingsCommandExecute);
            DeviceDisconnectionConfirmCommand = new DelegateCommand(DeviceDisconnectionConfirmedCommandExecute);

            // The device is ready at once when there is no connected product view model; otherwise
            // it is ready only when a connected product is already set. Going through the property
            // publishes the ready state during construction.
            IsDeviceReady = ((_connectedProductViewModel == null) || (_connectedProductViewModel.IsConnectedProductSet()));
        }


        #region Public Events

        public event EventHandler CloseRequest;

        #endregion Public Events

        #region Public Properties
        public ICommand ShowSettingsCommand { get; }

	    public ICommand DeviceDisconnectionConfirmCommand { get; }

        public ConnectedProductViewModel ConnectedProductViewModel
        {
            get { return _connectedProductViewModel; }
        }

        public FrameworkElement[] ControlButtons
        {
            get { return _controlButtons; }
        }

        public ITableViewItem[] ControlTabs
        {
            get { return _controlTabs; }
        }

        /// <summary>
        /// The parent part number is passed only when it is not null or empty.
        /// </summary>
        public string DeviceName
        {
            get
            {
                if (!string.IsNullOrEmpty(_parentPartNumber))
                {
                    return DeviceHelper.GetDeviceNameWithFW(_device, _parentPartNumber);
                }
                else
                {
                    return DeviceHelper.GetDeviceNameWithFW(_device);
                }
            }
        }

        /// <summary>
        /// A parent image, when one was supplied, takes precedence over the device's own icon.
        /// </summary>
        public ImageSource DeviceImage
        {
            get
            {
                if (_parentDeviceImage == null)
                {
                    return DeviceHelper.GetDeviceIcon( _device );
                }
                else
                {
                    return _parentDeviceImage;
                }
            }
        }

        /// <summary>
        /// Builds the full indicator array on each read just to test whether any exist.
        /// </summary>
        public bool IsIndicatorsVisible
        {
            get { return StatusIndicators.Count() > 0; }
        }

        public bool IsDeviceReady
        {
            get { return _isDeviceReady; }
            // The ready event is published on every set, even when SetProperty finds the value
            // unchanged.
            set 
            {
                 SetProperty(ref _isDeviceReady, value);
                 _eventAggregator.GetEvent<DeviceReadyStatusChangedEvent>().Publish(new DeviceReadyStatusChangedEventArgs(_device, value));
            }
        }

        public FrameworkElement MainStatusMonitor
        {
            get { return _mainStatusMonitor; }
        }

        public string PrereleaseLabel
        {
            get
            {
                return ApplicationHelper.GetPrereleaseLabel();
            }
        }

        public StatusBarViewModel StatusBarViewModel
        {
            get { return _statusBarViewModel; }
        }

        public IStatusIndicator[] StatusIndicators
        {
            // Flattens every provider's current indicators into a new array on each read.
            get { return _statusIndicatorProviders.SelectMany( x => x.GetStatusIndicators() ).ToArray(); }
        }

        public FrameworkElement[] StatusMonitors
        {
            get
            {
                // Excludes the primary monitor, which is shown through MainStatusMonitor instead.
                return _statusMonitors.Where(monitor => !monitor.IsPrimary).ToArray();
            }
        }

        /// <summary>
        /// Views and view models are disposed first, and closing the device through the manager is
        /// the last step.
        /// </summary>
        public void Dispose()
        {
            foreach( IStatusIndicatorProvider viewModel in _statusIndicatorProviders )
            {
                DisposeViewModel( viewModel );
            }
            // The same descriptor is used to remove the IsPrimary handler added in the
            // constructor, before each monitor is disposed.
            var isPrimaryDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(GeneralStatusView.IsPrimaryProperty, typeof(GeneralStatusView));
            foreach ( GeneralStatusView view in _statusMonitors )
            {
                isPrimaryDescriptor.RemoveValueChanged(view, StatusMonitor_IsPrimaryChanged);
                DisposeView( view );
            }
            foreach ( FrameworkElement view in _controlButtons )
            {
                DisposeView( view );
            }

            _statusBarViewModel.Close();

            if (_settingWindow != null)
            {
                _settingWindow.Close();
                _settingWindow = null;
            }

            if (_connectedProductViewModel != null)
            {
                _connectedProductViewModel.SelectionActive -= OnSelectionActive;
            }
            _eventAggregator.GetEvent<DeviceDetachedEvent>().Unsubscribe(OnDeviceDetached);

            _deviceManager.CloseDevice(_device);
        }

        #endregion Public Properties

        /// <summary>
        /// Reuses the close path with this device and a null sender, so confirming the detach alert
        /// raises CloseRequest just as a manager close would.
        /// </summary>
        private void DeviceDisconnectionConfirmedCommandExecute()
        {
            OnDeviceClosed(null, _device);
        }

        /// <summary>
        /// Both the view and its DataContext are disposed when they implement IDisposable, since a
        /// creator may hand back disposable state on either one.
        /// </summary>
        private void DisposeView(FrameworkElement view)
        {
            IDisposable disposableView = view as IDisposable;
            if (disposableView != null)
            {
                disposableView.Dispose();
            }

            IDisposable disposableDataContext = view.DataContext as IDisposable;
            if (disposableDataContext != null)
            {
                disposableDataContext.Dispose();
            }
        }

        private void DisposeViewModel(object viewModel)
        {
            var disposableViewModel = viewModel as IDisposable;
            if (disposableViewModel != null)
                disposableViewModel.Dispose();
        }

        /// <summary>
        /// While a connected product selection is active (status true), the device is not ready; it
        /// becomes ready again when the selection ends.
        /// </summary>
        private void OnSelectionActive(object sender, bool status)
        {
            IsDeviceReady = !status;
        }

        private void OnDeviceClosed(object sender, IDevice closedDevice)
        {
            // Devices are compared by reference, so close events for other devices are ignored.
            // Unhooking here means CloseRequest is raised at most once through this path.
            if (closedDevice == _device)
            {
                _deviceManager.DeviceClosed -= OnDeviceClosed;
                CloseRequest?.Invoke( this, EventArgs.Empty );
            }
        }

        private void OnDeviceDetached(string deviceId)
        {
            // Devices are matched by DeviceId. Unsubscribing first means repeated detach events
            // for the same id show no further alerts.
            if (_device.DeviceId == deviceId)
            {
                _eventAggregator.GetEvent<DeviceDetachedEvent>().Unsubscribe(OnDeviceDetached);
                
                var view = _viewLocator.GetViewOfViewModel(this);
                
                // Invoke runs the window work on the dispatcher's thread and waits for it to
                // finish. The alert's command leads to DeviceDisconnectionConfirmedCommandExecute,
                // which raises CloseRequest.
                _dispatcher.Invoke( () =>
                {
                    _settingWindow?.Close();
                    view.ShowAlert( "Notice", "An error occurred while communicating with the device.", DeviceDisconnectionConfirmCommand );
                });
            }
        }

        /// <summary>
        /// Hooked only on the window created in ShowSettingsCommandExecute.
        /// </summary>
        private void OnSettingsWindowClosed(object sender, EventArgs e)
        {
            _settingWindow = null;
        }

        private void ShowSettingsCommandExecute()
        {
            // Keeps at most one settings window per view model; a second request brings the
            // existing window forward instead.
            if (_settingWindow == null)
            {
                var viewModel = new DeviceSettingsViewModel(_dispatcher, _device, _parentDeviceImage, _parentPartNumber,
                    _deviceSettingUserErrorsProvider, _deviceSettingStateChangedHandler);
                _viewLocator.Show(viewModel);

                // The window is looked up only after Show has created it, and its Closed event
                // clears the field.
                _settingWindow = _viewLocator.GetViewOfViewModel(viewModel);
                _settingWindow.Closed += OnSettingsWindowClosed;
            }
            else
            {
                _settingWindow.Activate();
            }
            
        }

        private void StatusMonitor_IsPrimaryChanged(object sender, EventArgs args)
        {
            // Changes to false are ignored, so only a promotion reselects the main monitor.
            // Setting the others false below re-enters this handler, but those calls stop here
            // because IsPrimary is false.
            var monitor = sender as GeneralStatusView;
            if ((monitor != null) && (monitor.IsPrimary))
            {
                foreach (var statusMonitor in _statusMonitors)
                {
                    if (statusMonitor == monitor)
                    {
                        _mainStatusMonitor = statusMonitor;
                    }
                    else
                    {
                        statusMonitor.IsPrimary = false;
                    }
                }

                // StatusMonitors leaves out the primary, so both lists change whenever the primary
                // moves. The main one goes first: a view can host a monitor in one place only, so
                // the old main monitor is released before the list takes it back.
                OnPropertyChanged("MainStatusMonitor");
                OnPropertyChanged("StatusMonitors");
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.Models.Settings;
using Events;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels
{
    /// <summary>
    /// Lists the devices on the system and opens the chosen ones, each in its own device window. A
    /// base unit is opened through its logical channels, one window per channel. One instance is
    /// reused for every showing, so it is not disposed when its window closes.
    /// </summary>
    public class DeviceSelectionViewModel : BindableBase, IClosable
    {
        private readonly Dispatcher _dispatcher;
        private readonly IViewLocator _viewLocator;
        private readonly SystemManager _systemManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDeviceSettingUserErrorsProvider _deviceSettingUserErrorsProvider;
        private readonly IDeviceSettingStateChangedHandler _deviceSettingStateChangedHandler;
        private readonly DeviceManager _deviceManager;
        /// <summary>
        /// The view model of each open device, by device id, so a second connect shows the window
        /// already open. An entry goes when its device closes.
        /// </summary>
        private readonly Dictionary<string, SingleChannelDeviceViewModel> _deviceViewModels = new Dictionary<string, SingleChannelDeviceViewModel>();
        private bool _isAllDevicesSelected;
        private bool _isBusy;

        public DeviceSelectionViewModel(Dispatcher dispatcher, IViewLocator viewLocator, SystemManager systemManager, IEventAggregator eventAggregator,
            IDeviceSettingUserErrorsProvider deviceSettingUserErrorsProvider, IDeviceSettingStateChangedHandler deviceSettingStateChangedHandler)
        {
            _dispatcher = dispatcher;
            _viewLocator = viewLocator;
            _systemManager = systemManager;
            _eventAggregator = eventAggregator;
            _deviceSettingUserErrorsProvider = deviceSettingUserErrorsProvider;
            _deviceSettingStateChangedHandler = deviceSettingStateChangedHandler;

            ConnectCommand = new DelegateCommand(ConnectCommandExecute, () => !_isBusy).ObservesProperty(() => IsBusy);
            RefreshCommand = new DelegateCommand(RefreshCommandExecute, () => !_isBusy).ObservesProperty(() => IsBusy);
            CancelCommand = new DelegateCommand(Close);

            // The manager starts the system, so the list is read only after it exists.
            _deviceManager = new DeviceManager(_systemManager, OnAvailableDeviceListChanged);
            _deviceManager.DeviceClosed += (sender, device) => _deviceViewModels.Remove(device.DeviceId);
            RefreshCommandExecute();
        }

        public event EventHandler CloseRequest;

        public ICommand CancelCommand { get; }
        public ICommand ConnectCommand { get; }
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// The devices that can be opened: every device without a parent, so a base unit stands
        /// for its logical channels.
        /// </summary>
        public ObservableCollection<DeviceInfo> AvailableDevices { get; } = new ObservableCollection<DeviceInfo>();

        /// <summary>
        /// Filled by the view's list through ListBoxHelper.
        /// </summary>
        public ObservableCollection<DeviceInfo> SelectedDevices { get; } = new ObservableCollection<DeviceInfo>();

        /// <summary>
        /// While set, Connect opens every available device, whatever the list's selection.
        /// </summary>
        public bool IsAllDevicesSelected
        {
            get => _isAllDevicesSelected;
            set => SetProperty(ref _isAllDevicesSelected, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// Closes every device this view model opened, whose windows then close, and shuts the
        /// system down.
        /// </summary>
        public void Shutdown()
        {
            foreach (var device in _deviceManager.OpenDevices.ToList())
            {
                _deviceManager.CloseDevice(device);
            }

            _deviceManager.Shutdown();
        }

        /// <summary>
        /// The devices are opened off the UI thread, so the busy spinner turns meanwhile; each
        /// window is built and shown back on the UI thread. The selection window closes once all
        /// are shown.
        /// </summary>
        private async void ConnectCommandExecute()
        {
            var devices = (IsAllDevicesSelected ? AvailableDevices : SelectedDevices).ToList();
            IsBusy = true;
            try
            {
                var deviceList = await Task.Run(() => _systemManager.GetDeviceList());
                foreach (var deviceInfo in devices)
                {
                    var channels = deviceList.Where(d => d.ParentDevice == deviceInfo.Device).ToList();
                    if (channels.Count == 0)
                    {
                        await ShowDevice(deviceInfo, null, null);
                    }
                    else
                    {
                        // Each channel's window shows the base unit's icon and part number.
                        var parentDeviceImage = DevicesImage.GetIcon(deviceInfo.DeviceType, channels.Count);
                        foreach (var channel in channels)
                        {
                            await ShowDevice(channel, parentDeviceImage, deviceInfo.PartNumber);
                        }
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }

            Close();
        }

        private void Close()
        {
            // The next showing starts with nothing selected, as its new list does.
            SelectedDevices.Clear();
            CloseRequest?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on the driver's thread. A device that leaves the list while open is announced at
        /// once; the list itself changes on the UI thread.
        /// </summary>
        private void OnAvailableDeviceListChanged(object sender, AvailableDeviceListChangedEventArgs e)
        {
            var deviceInfo = e.DeviceInfo;
            // Changes raised while the manager starts, before it is assigned, find nothing open.
            if (e.DeviceListChange == DeviceListChange.Removed && _deviceManager != null)
            {
                foreach (var device in _deviceManager.OpenDevices.Where(d => d.DeviceId == deviceInfo.Device || d.ParentDeviceId == deviceInfo.Device).ToList())
                {
                    _eventAggregator.GetEvent<DeviceDetachedEvent>().Publish(device.DeviceId);
                }
            }

            _dispatcher.BeginInvoke(new Action(() =>
            {
                var listed = AvailableDevices.FirstOrDefault(d => d.Device == deviceInfo.Device);
                if (e.DeviceListChange == DeviceListChange.Removed && listed != null)
                {
                    AvailableDevices.Remove(listed);
                }
                else if (e.DeviceListChange == DeviceListChange.Added && listed == null && string.IsNullOrEmpty(deviceInfo.ParentDevice))
                {
                    AvailableDevices.Add(deviceInfo);
                }
            }));
        }

        private void RefreshCommandExecute()
        {
            AvailableDevices.Clear();
            foreach (var deviceInfo in _systemManager.GetDeviceList().Where(d => string.IsNullOrEmpty(d.ParentDevice)))
            {
                AvailableDevices.Add(deviceInfo);
            }
        }

        /// <summary>
        /// Opens the device unless it is open already, and shows its window; an open device's
        /// window is brought to the front instead.
        /// </summary>
        private async Task ShowDevice(DeviceInfo deviceInfo, ImageSource parentDeviceImage, string parentPartNumber)
        {
            SingleChannelDeviceViewModel viewModel;
            if (!_deviceViewModels.TryGetValue(deviceInfo.Device, out viewModel))
            {
                var device = await Task.Run(() => _deviceManager.OpenDevice(deviceInfo.Device, deviceInfo.Transport, OperatingModes.Default));
                viewModel = new SingleChannelDeviceViewModel(device, _deviceManager, _viewLocator, _eventAggregator, _dispatcher,
                    parentDeviceImage, parentPartNumber, _deviceSettingUserErrorsProvider, _deviceSettingStateChangedHandler);
                _deviceViewModels.Add(deviceInfo.Device, viewModel);
            }

            _viewLocator.ShowAsChildOfMainWindow(viewModel, false);
        }
    }
}

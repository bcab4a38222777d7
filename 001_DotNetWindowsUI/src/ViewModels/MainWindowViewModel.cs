/*
 * Acts as the root view model of the main window. It creates the device-selection, event-log and
 * options view models around one shared dispatcher, SystemManager and event aggregator, and its
 * commands open them through the view locator. The options and event-log view models are linked
 * only through the aggregator: OptionsViewModel publishes MaxLogCountChangedEvent and
 * EventLogDisplayViewModel subscribes to it. Shutdown forwards to the children that hold
 * subscriptions or threads.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.Models.Settings;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels
{
    public class MainWindowViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly DeviceSelectionViewModel _deviceSelectionViewModel;
        private readonly OptionsViewModel _optionsViewModel;
        private readonly Dispatcher _dispatcher;
        private readonly SystemManager _systemManager;
        private readonly IViewLocator _viewLocator;
        private bool _isBusy = true;

        public MainWindowViewModel(Dispatcher dispatcher, IViewLocator viewLocator, SystemManager systemManager, IEventAggregator eventAggregator,
            IDeviceSettingUserErrorsProvider deviceSettingUserErrorsProvider, IDeviceSettingStateChangedHandler deviceSettingStateChangedHandler)
        {
            // Checked first because the child view models created below all receive the
            // dispatcher.
            if (dispatcher == null) throw new NullReferenceException("dispatcher cannot be null.");

            _dispatcher = dispatcher;
            _viewLocator = viewLocator;
            _systemManager = systemManager;
            _eventAggregator = eventAggregator;
            // Created once and reused every time the selection view is shown, so its state carries
            // over between openings.
            _deviceSelectionViewModel = new DeviceSelectionViewModel(_dispatcher, _viewLocator, _systemManager, _eventAggregator, deviceSettingUserErrorsProvider,
                deviceSettingStateChangedHandler);
            EventLogDisplayViewModel = new EventLogDisplayViewModel(_dispatcher, _systemManager, _eventAggregator);
            // Kept as a field so the options dialog shows the same instance, with the same values,
            // each time; the help dialog gets a new view model instead.
            _optionsViewModel = new OptionsViewModel(_eventAggregator);

            ApplicationHelpCommand = new DelegateCommand(OpenHelp);
            ApplicationOptionsCommand = new DelegateCommand(OpenOptions);
            // Enabled while IsBusy is true; ObservesProperty re-queries CanExecute whenever IsBusy
            // raises a change notification.
            ProjectLoadCommand = new DelegateCommand(LoadProject, () => _isBusy).ObservesProperty(() => IsBusy);
            ProjectSaveCommand = new DelegateCommand(SaveProject, () => _isBusy).ObservesProperty(() => IsBusy);
            DeviceSelectionCommand = new DelegateCommand(ShowConnect);
        }

        public ICommand ApplicationHelpCommand { get; private set; }
        public ICommand ApplicationOptionsCommand { get; private set; }
        public ICommand DeviceSelectionCommand { get; private set; }
        public ICommand ProjectLoadCommand { get; private set; }
        public ICommand ProjectSaveCommand { get; private set; }

        public BitmapImage ApplicationIcon => ApplicationHelper.GetApplicationIcon();

        public string ApplicationTitle =>
            ApplicationHelper.GetProductName() + " - " + ApplicationHelper.GetProductVersion() + string.Format(" (Build {0})", ApplicationHelper.GetProductBuildVersion());

        public EventLogDisplayViewModel EventLogDisplayViewModel { get; }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string PrereleaseLabel => ApplicationHelper.GetPrereleaseLabel();

        /// <summary>
        /// Stops device selection and the event log view; the latter drops its log subscriptions
        /// and ends its reader thread.
        /// </summary>
        public void Shutdown()
        {
            _deviceSelectionViewModel.Shutdown();
            EventLogDisplayViewModel.Shutdown();
        }

        private void LoadProject()
        {
        }

        private void OpenHelp()
        {
            _viewLocator.ShowDialogOfMainWindow(new HelpViewModel());
        }

        private void OpenOptions()
        {
            _viewLocator.ShowDialogOfMainWindow(_optionsViewModel);
        }

        private void SaveProject()
        {
        }

        private void ShowConnect()
        {
            // Reset before each showing so the selection view does not open with every device
            // marked as selected.
            _deviceSelectionViewModel.IsAllDevicesSelected = false;
            _viewLocator.ShowAsChildOfMainWindow(_deviceSelectionViewModel, false);
        }
    }
}

/*
 * Bootstraps the application. The constructor makes the app close when the main window closes and
 * routes exceptions that reach the UI dispatcher to one handler. The startup handler builds the
 * shared services in order: view locator, system manager, event aggregator, and the error and
 * state-changed dispatchers. It then registers the view model to view mappings, applies the dark
 * theme, creates the main window view model from those services and shows it through the locator.
 * The exit handler shuts that view model down. The active theme mode is static, so any code can
 * read it without holding the App instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Enums;
using DotNet_Windows_UI.Interfaces;
using DotNet_Windows_UI.Models.Settings;
using DotNet_Windows_UI.ViewModels;
using MessageBox = System.Windows.MessageBox;
using Thorlabs.MotionControl.XA;
using Common.Events;

namespace DotNet_Windows_UI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Static so the theme can be read anywhere; written by SetDefaultTheme at startup and by
        /// SetActiveThemeMode afterwards.
        /// </summary>
        private static Enums.ThemeMode _activeThemeMode;
        /// <summary>
        /// Set only in OnAppStartup; stays null if startup fails before the view model is created.
        /// </summary>
        private MainWindowViewModel _mainWindowViewModel;

        /// <summary>
        /// Returns the <see cref="ThemeMode"/> current being used by the application.
        /// </summary>
        public static Enums.ThemeMode ActiveThemeMode { get { return _activeThemeMode; } }

        /// <summary>
        /// Sets the active <see cref="ThemeMode"/> used by the application.
        /// </summary>
        /// <param name="mode">The <see cref="ThemeMode"/> value to set.</param>
        public static void SetActiveThemeMode(Enums.ThemeMode mode) { _activeThemeMode = mode; }

        public App()
        {
            // The whole application ends when the main window closes, even if other windows are
            // still open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            // Subscribed in the constructor so that exceptions raised during startup also reach
            // the handler.
            Dispatcher.UnhandledException += OnDispatcherUnhandledException;
        }

        private void OnAppExit(object sender, ExitEventArgs e)
        {
            // Exit can happen without a view model, for example when startup threw before creating
            // it.
            if (_mainWindowViewModel != null)
            {
                _mainWindowViewModel.Shutdown();
            }
        }

        private void OnAppStartup(object sender, StartupEventArgs e)
        {
            IViewLocator viewLocator = new ViewLocator();
            if (viewLocator == null)
            {
                throw new NullReferenceException("viewLocator cannot be null.");
            }

            // Startup aborts with an exception if the system manager cannot be created, before any
            // window is built.
            SystemManager systemManager = SystemManager.Create();
            if (systemManager == null)
            {
                throw new NullReferenceException("systemManager cannot be null.");
            }

            EventAggregator eventAggregator = new EventAggregator();

            // Each provider adds user-facing error checks for one device feature; the dispatcher
            // is given to the main window view model.
            DeviceSettingUserErrorsDispatcher deviceSettingUserErrorsDispatcher = new DeviceSettingUserErrorsDispatcher(new List<IDeviceFeatureUserErrorsProvider>
            {
                new IoSettingsParamsErrorsProvider(),
                new MaxTravelErrorsProvider()
            });

            // Handle specific setting items when setting state changed.
            DeviceSettingStateChangedDispatcher deviceSettingStateChangedDispatcher = new DeviceSettingStateChangedDispatcher(new List<IDeviceSettingStateChangedHandler>
            {
                new MaxTravelStateChangedHandler(),
                new MaxOutputVoltageStateChangedHandler(),
            });

            // Create view model to view maps
            ViewModelToViewMap.RegisterTypes(viewLocator);

            // Perform necessary UI setup
            SetDefaultTheme(Enums.ThemeMode.Dark);

            // Create the main window...
            _mainWindowViewModel = new MainWindowViewModel(
                Dispatcher, 
                viewLocator, 
                systemManager, 
                eventAggregator, 
                deviceSettingUserErrorsDispatcher, 
                deviceSettingStateChangedDispatcher
                );
            // The locator picks the view for this view model using the mappings registered above.
            viewLocator.Show(_mainWindowViewModel);
        }

        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Taken at handling time; the fatal message says the issue happened just before this
            // moment.
            var dt = DateTime.Now;
            // Marking the exception handled stops WPF from ending the process, so the app keeps
            // running unless Shutdown is called below.
            e.Handled = true;

            // Device exceptions are logged to the device event repository before they are shown,
            // whichever branch follows.
            if (e.Exception is XADeviceException xaException)
            {
                DeviceEventRepository.RecordException(xaException);
            }

            // These exception types count as recoverable: the user sees the details and the
            // application stays open.
            if (e.Exception is XADeviceTimeoutException || e.Exception is XADeviceNotFoundException ||
                e.Exception is XADeviceException || e.Exception is ArgumentNullException)
            {
                MessageBox.Show(e.Exception.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                // Any other exception is logged as fatal before the user is told, so the record
                // exists even if showing the message fails.
                FatalEventRepository.RecordFatal(e.Exception.ToString());

                MessageBox.Show(
                    $"XA experienced an issue just before {dt} and needs to close.\r\n\r\n" +
                    $"{e.Exception}", "Unhandled Exception", MessageBoxButton.OK, MessageBoxImage.Stop);
                // Needed because e.Handled is true; without this call the app would carry on after
                // a fatal error.
                Current.Shutdown();
            }
        }

        /// <summary>
        /// Sets the default <see cref="ThemeMode"/>
        /// </summary>
        /// <param name="mode">The <see cref="ThemeMode"/> value to be set.</param>
        private void SetDefaultTheme(Enums.ThemeMode mode)
        {
            // Stores the mode before applying it, so ActiveThemeMode matches the theme being set.
            _activeThemeMode = mode;
            ApplicationTheme.SetThemeMode(mode);
        }
    }
}

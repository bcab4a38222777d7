/*
 * Shows a device's calibration state as one status indicator, a brush and text pair that views
 * bind to. The constructor casts the device to its calibration and notification interfaces, looks
 * up two brushes in the application resources and reads the calibration state once. Each device
 * notification re-reads the state only when it is a calibration change, but every notification
 * raises change events for both indicator properties. Dispose must be called to detach the handler
 * from the device event.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    using DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using System;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    ///     Represents the implementation of the IStatusIndicatorProvider interface for brilliant devices calibration
    ///     indication display.
    /// </summary>
    /// <seealso cref="IDisposable" />
    /// <seealso cref="Common.BindableBase" />
    /// <seealso cref="IStatusIndicatorProvider" />
    /// <seealso cref="IStatusIndicator" />
    public class CalibrationIndicatorProviderViewModel : Common.BindableBase, IDisposable, IStatusIndicatorProvider,
        IStatusIndicator
    {
        #region Fields

        /// <summary>
        /// Obtained by casting the device; the handler attached to it keeps this view model
        /// reachable from the device until Dispose detaches it.
        /// </summary>
        protected readonly INotificationRaised _iNotificationRaised;
        private readonly Brush _calibratedBrush;
        private readonly Brush _uncalibratedBrush;
        private readonly ICalibration _iCalibration;

        /// <summary>
        /// True only when the device reports CalibrationState.Active; every other state is shown as
        /// uncalibrated.
        /// </summary>
        private bool _isCalibrated;

        #endregion

        #region Constructors

        public CalibrationIndicatorProviderViewModel(IDevice device)
        {
            _iCalibration = device as ICalibration;
            _iNotificationRaised = device as INotificationRaised;

            _iNotificationRaised.NotificationRaised += OnNotificationRaised;

            // FindResource throws if a key is not found in the application resources, and the as
            // cast yields null if the resource is not a Brush.
            _uncalibratedBrush = Application.Current.FindResource("OffIndicatorBrush") as Brush;
            _calibratedBrush = Application.Current.FindResource("NormalIndicatorBrush") as Brush;

            // The state is read once here; after that, only CalibrationStateChanged
            // notifications query the device again.
            _isCalibrated = _iCalibration.GetCalibrationState() == CalibrationState.Active;
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            _iNotificationRaised.NotificationRaised -= OnNotificationRaised;
        }
        #endregion

        #region Method - Public

        /// <summary>
        /// This object is both the provider and its only indicator, so the array always holds
        /// exactly one element, this instance.
        /// </summary>
        public IStatusIndicator[] GetStatusIndicators()
        {
            return new IStatusIndicator[] {this};
        }

        public Brush IndicatorBrush
        {
            get { return _isCalibrated ? _calibratedBrush : _uncalibratedBrush; }
        }

        public string IndicatorText
        {
            get { return _isCalibrated ? "Calibrated" : "Uncalibrated"; }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Both property changes are raised after any notification, even one that leaves
        /// _isCalibrated unchanged, so bound views re-read the getters on each device notification.
        /// </summary>
        private void OnNotificationRaised(object sender, NotificationRaisedEventArgs e)
        {
            if (e.NotificationId == NotificationId.CalibrationStateChanged)
            {
                _isCalibrated = _iCalibration.GetCalibrationState() == CalibrationState.Active;
            }

            OnPropertyChanged("IndicatorBrush");
            OnPropertyChanged("IndicatorText");
        }

        #endregion
    }
}

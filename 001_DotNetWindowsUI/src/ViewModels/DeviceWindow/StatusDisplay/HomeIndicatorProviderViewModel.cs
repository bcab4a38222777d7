using System;
using System.Windows;
using System.Windows.Media;
using Thorlabs.MotionControl.XA;
using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for homed. Implements the IStatusIndicator directly, since only one
    /// indicator is needed.
    /// </summary>
    public class HomeIndicatorProviderViewModel : IndicatorProviderViewModelBase, IStatusIndicator
    {
        /// <summary>
        /// The status item interface.
        /// </summary>
        private readonly DeviceFeatures.IStatusItems _iStatusItems;

        /// <summary>
        /// Normal brush resource.
        /// </summary>
        private readonly Brush _normalBrush;

        /// <summary>
        /// Warning brush resource.
        /// </summary>
        private readonly Brush _warningBrush;

        /// <summary>
        /// Flag if device is homed.
        /// </summary>
        private bool _isHomed;

        /// <summary>
        /// Flag if device is homing.
        /// </summary>
        private bool _isHoming;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device, must not be null.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="device"/> cannot be null.</exception>
        public HomeIndicatorProviderViewModel(IDevice device) : base(device)
        {
            // Both brushes are looked up once per instance. FindResource throws on a missing key,
            // and "as Brush" yields null for a non-Brush resource.
            _warningBrush = Application.Current.FindResource("WarningIndicatorBrush") as Brush;
            _normalBrush = Application.Current.FindResource("NormalIndicatorBrush") as Brush;

            _iStatusItems = device as DeviceFeatures.IStatusItems;

            if (_iStatusItems == null)
            {
                throw new ArgumentNullException("_iStatusItems cannot be null.");
            }

            // Both flags are read up front so the first binding sees correct text and colour
            // without waiting for a notification.
            _isHomed = _iStatusItems.GetStatusItem(StatusItemId.Homed).GetBoolean();
            _isHoming = _iStatusItems.GetStatusItem(StatusItemId.Homing).GetBoolean();
        }

        /// <summary>
        /// Gets the indicator brush.
        /// </summary>
        public Brush IndicatorBrush
        {
            get
            {
                // Only homed and not homing gets the normal brush. While a home is in progress the
                // warning brush shows, even if the device was homed before.
                return !_isHoming && _isHomed ? _normalBrush : _warningBrush;
            }
        }

        /// <summary>
        /// Gets the indicator text description.
        /// </summary>
        public string IndicatorText
        {
            get
            {
                // Homing takes precedence, so when both flags are true the text is "Homing" rather
                // than "Homed".
                return _isHoming ? "Homing" : (_isHomed ? "Homed" : "Not Homed");
            }
        }

        /// <summary>
        /// Gets an array of status indicator objects.
        /// </summary>
        /// <returns>An array of status indicators.</returns>
        public override IStatusIndicator[] GetStatusIndicators()
        {
            // This provider is itself the single indicator it returns.
            return new IStatusIndicator[]
            {
                this
            };
        }

        /// <summary>
        /// Handler for status items changed callback.
        /// </summary>
        protected override void OnStatusItemChanged(StatusItemChangedEventArgs args)
        {
            // Ids other than homed and homing are ignored, and a notification may update both
            // flags in one pass.
            foreach (StatusItemId statusItemId in args.StatusItemIds)
            {
                if (statusItemId == StatusItemId.Homed)
                {
                    _isHomed = _iStatusItems.GetStatusItem(StatusItemId.Homed).GetBoolean();
                }
                else if (statusItemId == StatusItemId.Homing)
                {
                    _isHoming = _iStatusItems.GetStatusItem(StatusItemId.Homing).GetBoolean();
                }
            }

            // Brush and text are both derived from the two flags, so both are raised on every
            // status notification, even one that changed neither flag.
            OnPropertyChanged("IndicatorBrush");
            OnPropertyChanged("IndicatorText");
        }
        #endregion Constructor
    }
}

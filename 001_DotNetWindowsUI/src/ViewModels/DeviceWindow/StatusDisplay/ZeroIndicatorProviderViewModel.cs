using System;
using System.Windows;
using System.Windows.Media;
using Thorlabs.MotionControl.XA;
using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for zero. Implements the IStatusIndicator directly, since only one
    /// indicator is needed.
    /// </summary>
    public class ZeroIndicatorProviderViewModel : IndicatorProviderViewModelBase, IStatusIndicator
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
        /// Flag if device is zeroed.
        /// </summary>
        private bool _isZeroed;

        /// <summary>
        /// Flag if device is zeroing.
        /// </summary>
        private bool _isZering;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device, must not be null.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="device"/> cannot be null.</exception>
        public ZeroIndicatorProviderViewModel(IDevice device) : base(device)
        {
            // Both brushes are looked up once here. A missing key makes FindResource throw, and a
            // non-Brush resource gives null.
            _warningBrush = Application.Current.FindResource("WarningIndicatorBrush") as Brush;
            _normalBrush = Application.Current.FindResource("NormalIndicatorBrush") as Brush;

            _iStatusItems = device as DeviceFeatures.IStatusItems;

            if (_iStatusItems == null)
            {
                throw new ArgumentNullException("_iStatusItems cannot be null.");
            }

            // Both flags are read up front so the first binding shows correct text and colour.
            _isZeroed = _iStatusItems.GetStatusItem(StatusItemId.Zeroed).GetBoolean();
            _isZering = _iStatusItems.GetStatusItem(StatusItemId.Zeroing).GetBoolean();
        }

        /// <summary>
        /// Gets the indicator brush.
        /// </summary>
        public Brush IndicatorBrush
        {
            get
            {
                // The normal brush shows only when zeroed and not zeroing. A zero in progress
                // shows the warning brush even if the device was already zeroed.
                return !_isZering && _isZeroed ? _normalBrush : _warningBrush;
            }
        }

        /// <summary>
        /// Gets the indicator text description.
        /// </summary>
        public string IndicatorText
        {
            get
            {
                // Zeroing wins over zeroed, so when both flags are true the text is "Zeroing".
                return _isZering ? "Zeroing" : (_isZeroed ? "Zeroed" : "Not Zeroed");
            }
        }

        /// <summary>
        /// Gets an array of status indicator objects.
        /// </summary>
        /// <returns>An array of status indicators.</returns>
        public override IStatusIndicator[] GetStatusIndicators()
        {
            // This provider is itself its only indicator.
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
            // Ids other than zeroed and zeroing are ignored, and both flags can change in one
            // notification.
            foreach (StatusItemId statusItemId in args.StatusItemIds)
            {
                if (statusItemId == StatusItemId.Zeroed)
                {
                    _isZeroed = _iStatusItems.GetStatusItem(StatusItemId.Zeroed).GetBoolean();
                }
                else if (statusItemId == StatusItemId.Zeroing)
                {
                    _isZering = _iStatusItems.GetStatusItem(StatusItemId.Zeroing).GetBoolean();
                }
            }

            // Brush and text are both derived from the two flags, so both are raised on every
            // status notification.
            OnPropertyChanged("IndicatorBrush");
            OnPropertyChanged("IndicatorText");
        }
        #endregion Constructor
    }
}

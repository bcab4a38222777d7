using System;
using System.Windows;
using System.Windows.Media;
using Thorlabs.MotionControl.XA;
using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for software limits.
    /// </summary>
    public class SoftwareLimitIndicatorProviderViewModel : IndicatorProviderViewModelBase
    {
        /// <summary>
        /// Indicator for the clockwise limit.
        /// </summary>
        private readonly StatusIndicator _clockwiseStatusIndicator;

        /// <summary>
        /// Indicator for the counter-clockwise limit.
        /// </summary>
        private readonly StatusIndicator _counterclockwiseStatusIndicator;

        /// <summary>
        /// The status item interface.
        /// </summary>
        private readonly DeviceFeatures.IStatusItems _iStatusItems;

        /// <summary>
        /// Active brush resource.
        /// </summary>
        private readonly Brush _activeBrush;

        /// <summary>
        /// Inactive brush resource.
        /// </summary>
        private readonly Brush _inactiveBrush;

        /// <summary>
        /// Flag if clockwise limit is active.
        /// </summary>
        private bool _isClockwiseActive;

        /// <summary>
        /// Flag if counter-clockwise limit is active.
        /// </summary>
        private bool _isCounterclockwiseActive;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device, must not be null.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="device"/> cannot be null.</exception>
        public SoftwareLimitIndicatorProviderViewModel(IDevice device) : base(device)
        {
            // Both brushes are resolved once. FindResource throws on a missing key, and "as Brush"
            // gives null for a non-Brush resource.
            _activeBrush = Application.Current.FindResource("WarningIndicatorBrush") as Brush;
            _inactiveBrush = Application.Current.FindResource("OffIndicatorBrush") as Brush;

            // The clockwise software limit item drives the "Reverse" label and the anticlockwise
            // item drives "Forward", the same pairing as the hardware limit provider.
            _clockwiseStatusIndicator = new StatusIndicator
            {
                IndicatorText = "Reverse Soft Limit"
            };

            _counterclockwiseStatusIndicator = new StatusIndicator
            {
                IndicatorText = "Forward Soft Limit"
            };

            // The device must expose status items, because the constructor and the change handler
            // both read limit state through this interface.
            _iStatusItems = device as DeviceFeatures.IStatusItems;

            if (_iStatusItems == null)
            {
                throw new ArgumentNullException("_iStatusItems cannot be null.");
            }

            // The current limit state is read now so the indicators are right before the first
            // change notification.
            _isClockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.ClockwiseSoftLimit).GetBoolean();
            _isCounterclockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.CounterclockwiseSoftLimit).GetBoolean();

            UpdateStatusIndicators();
        }

        /// <summary>
        /// Gets an array of status indicator objects.
        /// </summary>
        /// <returns>An array of status indicators.</returns>
        public override IStatusIndicator[] GetStatusIndicators()
        {
            // The forward indicator is listed before the reverse one, matching the hardware limit
            // order.
            return new IStatusIndicator[]
            {
                _counterclockwiseStatusIndicator,
                _clockwiseStatusIndicator,
            };
        }

        /// <summary>
        /// Handler for status items changed callback.
        /// </summary>
        protected override void OnStatusItemChanged(StatusItemChangedEventArgs args)
        {
            // Several ids may arrive together. Only the two software limit ids update state, and
            // any others are skipped.
            foreach (StatusItemId statusItemId in args.StatusItemIds)
            {
                switch (statusItemId)
                {
                    case StatusItemId.ClockwiseSoftLimit:
                        _isClockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.ClockwiseSoftLimit).GetBoolean();
                        break;

                    case StatusItemId.CounterclockwiseSoftLimit:
                        _isCounterclockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.CounterclockwiseSoftLimit).GetBoolean();
                        break;
                }
            }

            // Brushes are reapplied once after the loop, regardless of which ids arrived.
            UpdateStatusIndicators();
        }

        /// <summary>
        /// Update the status indicators.
        /// </summary>
        private void UpdateStatusIndicators()
        {
            _clockwiseStatusIndicator.IndicatorBrush = _isClockwiseActive ? _activeBrush : _inactiveBrush;
            _counterclockwiseStatusIndicator.IndicatorBrush = _isCounterclockwiseActive ? _activeBrush : _inactiveBrush;
        }
        #endregion Constructor
    }
}

using System;
using System.Windows;
using System.Windows.Media;
using Thorlabs.MotionControl.XA;
using DeviceFeatures = Thorlabs.MotionControl.XA.DeviceFeatures;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for hardware limits.
    /// </summary>
    public class HardwareLimitIndicatorProviderViewModel : IndicatorProviderViewModelBase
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
        public HardwareLimitIndicatorProviderViewModel(IDevice device) : base(device)
        {
            // Both brushes are looked up once per instance. FindResource throws if a key is
            // missing, and "as Brush" yields null if the resource is not a Brush.
            _activeBrush = Application.Current.FindResource("WarningIndicatorBrush") as Brush;
            _inactiveBrush = Application.Current.FindResource("OffIndicatorBrush") as Brush;
            
            // The clockwise status item drives the indicator labelled as the reverse limit, and
            // the anticlockwise item drives the forward one. The software limit provider uses the
            // same pairing.
            _clockwiseStatusIndicator = new StatusIndicator
            {
                IndicatorText = "Reverse Hard Limit"
            };

            _counterclockwiseStatusIndicator = new StatusIndicator
            {
                IndicatorText = "Forward Hard Limit"
            };

            // The device must also expose status items, because every state read below and in the
            // change handler goes through this interface.
            _iStatusItems = device as DeviceFeatures.IStatusItems;

            if (_iStatusItems == null)
            {
                throw new ArgumentNullException("_iStatusItems cannot be null.");
            }
        
            // The initial state is read here so both indicators show the right colour before any
            // change notification arrives.
            _isClockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.ClockwiseHardLimit).GetBoolean();
            _isCounterclockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.CounterclockwiseHardLimit).GetBoolean();

            UpdateStatusIndicators();
        }

        /// <summary>
        /// Gets an array of status indicator objects.
        /// </summary>
        /// <returns>An array of status indicators.</returns>
        public override IStatusIndicator[] GetStatusIndicators()
        {
            // The forward (anticlockwise) indicator is listed first, so it comes before the
            // reverse one in the panel.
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
            // One notification can carry several ids. Ids other than the two hardware limits are
            // ignored.
            foreach (StatusItemId statusItemId in args.StatusItemIds)
            {
                switch (statusItemId)
                {
                    case StatusItemId.ClockwiseHardLimit:
                        _isClockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.ClockwiseHardLimit).GetBoolean();
                        break;

                    case StatusItemId.CounterclockwiseHardLimit:
                        _isCounterclockwiseActive = _iStatusItems.GetStatusItem(StatusItemId.CounterclockwiseHardLimit).GetBoolean();
                        break;
                }
            }

            // Brushes are reapplied once after the loop, even when the notification touched
            // neither limit.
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

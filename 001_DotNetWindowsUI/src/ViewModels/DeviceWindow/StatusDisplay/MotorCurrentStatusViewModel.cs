using Common.Events;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for motor current.
    /// </summary>
    public class MotorCurrentStatusViewModel : GeneralStatusViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device, must not be null.</param>
        /// <param name="eventAggregator">The event aggregator, must not be null.</param>
        public MotorCurrentStatusViewModel(IDevice device, IEventAggregator eventAggregator)
            : base(device, eventAggregator, StatusItemId.MotorCurrent)
        {
            StatusName = "Motor Current";
            // The unit text is milliamps, matching the status item id, so the raw value is shown
            // without conversion.
            StatusUnit = Common.SIUnitHelper.GetSIUnitDisplayText(Common.SIUnitHelper.SIUnitPrefix.Milli, Common.SIUnitHelper.SIUnitQuantity.Ampere, true);
        }

        /// <inheritdoc/>
        /// <seealso cref="GeneralStatusViewModel.OnStatusChanged()"/>
        protected override void OnStatusChanged()
        {
            // GetInteger returns a long. Casting to int keeps the value unchanged only while it
            // fits in the int range.
            int statusValue = (int)_iStatusItems.GetStatusItem(_statusItemId).GetInteger();
            StatusValue = string.Format("{0}", statusValue);
        }
    }
}

using Common.Events;
using DotNet_Windows_UI.Common;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// Stores information about the status for output voltage.
    /// </summary>
    public class OutputVoltageStatusViewModel : GeneralStatusViewModel
    {
        /// <summary>
        /// Status name.
        /// </summary>
        private const string OutputVoltageStatusName = "Output Voltage";

        /// <summary>
        /// The unit converter.
        /// </summary>
        private readonly IUnitConverter _unitConverter;

        /// <summary>
        /// The value format string.
        /// </summary>
        private readonly string _valueFormat;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputVoltageStatusViewModel(IDevice device, IEventAggregator eventAggregator)
            : base(device, eventAggregator, StatusItemId.OutputVoltage)
        {
            StatusName = OutputVoltageStatusName;
            StatusUnit = DisplayUnitsHelper.GetScaleUnitString(ScaleType.Voltage, Unit.Volts);

            // This builds a fixed-point format from the voltage decimal places. For example, 3
            // places gives "F3", which shows 12.5 as "12.500".
            _valueFormat = string.Format("F{0}", DoubleValueRounder.DecimalPlaces(ScaleType.Voltage));
            // This is null if the device lacks IUnitConverter. OnStatusChanged relies on it being
            // non-null whenever the device is ready.
            _unitConverter = device as IUnitConverter;

            // initialize the status
            OnStatusChanged();

            // override the IsPrimary flag with the closed-loop flag, because interally it was set when the 
            // monitor was first created, but in fact, Control Center fires another IsPrimary notification
            StatusItem closedLoopItem = DeviceHelper.GetStatusItems(device).FirstOrDefault(item => item.Id == StatusItemId.ClosedLoopPositionControl);
            if (closedLoopItem != null)
            {
                // Output voltage is primary when the closed-loop flag is false. This is the inverse
                // of the position monitor, so for a given flag only one of the two is primary.
                IsPrimary = !closedLoopItem.GetBoolean();
            }
        }

        /// <summary>
        /// Device ready status changed.
        /// </summary>
        protected override void DeviceReadyStatusChanged(EventArguments.DeviceReadyStatusChangedEventArgs args)
        {
            // Ready-state events arrive for any device. The reference comparison against the
            // converter, which is the same object as the device, keeps only this device's events.
            if (args.Device != _unitConverter)
            {
                return;
            }

            OnStatusChanged();
        }

        /// <summary>
        /// Status changed.
        /// </summary>
        protected override void OnStatusChanged()
        {
            // While the device is not ready the value is cleared instead of showing a stale
            // reading.
            if (!IsDeviceRady)
            {
                ClearStatusValue();
                return;
            }

            // convert its value
            long statusValue = _iStatusItems.GetStatusItem(_statusItemId).GetInteger();
            // A null conversion result leaves the previously shown value in place.
            UnitConversionResult result = _unitConverter.FromDeviceUnitToPhysical(ScaleType.Voltage, statusValue);
            if (result != null)
            {
                StatusValue = result.Value.ToString(_valueFormat);
            }
        }

        /// <summary>
        /// Handle status item changed.
        /// </summary>
        protected override void OnStatusItemChanged(StatusItemChangedEventArgs args)
        {
            // This override reacts only to closed-loop changes, inverting the flag the same way as
            // the constructor.
            foreach (StatusItemId statusItem in args.StatusItemIds.Where(s => s == StatusItemId.ClosedLoopPositionControl))
            {
                IsPrimary = !_iStatusItems.GetStatusItem(statusItem).GetBoolean();
            }
        }
    }
}

using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay;
using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using System.Linq;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    /// <summary>
    /// Looks for status items for a motor current status.
    /// </summary>
    internal class MotorCurrentMonitorCreator : IStatusViewCreator
    {
        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventAggregator"></param>
        public MotorCurrentMonitorCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Inspects the device and creates a motor current status view.
        /// </summary>
        public GeneralStatusView CreateView(IDevice device)
        {
            // The view is built only when the device reports a motor current item. Null means no
            // motor current monitor for this device.
            if (DeviceHelper.GetStatusItems(device).Any(item => item.Id == StatusItemId.MotorCurrent))
            {
                GeneralStatusView statusView = new GeneralStatusView();
                // Each view gets its own view model, built with the aggregator passed to this
                // creator.
                MotorCurrentStatusViewModel context = new MotorCurrentStatusViewModel(device, _eventAggregator);
                statusView.DataContext = context;

                return statusView;
            }

            return null;
        }
    }
}

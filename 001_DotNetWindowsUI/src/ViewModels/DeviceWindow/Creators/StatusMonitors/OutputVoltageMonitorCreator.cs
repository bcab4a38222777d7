using Common.Events;
using DotNet_Windows_UI.Common;
using DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay;
using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
using System.Linq;
using System.Windows.Data;
using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    /// <summary>
    /// Looks for status items for the output voltage.
    /// </summary>
    internal class OutputVoltageMonitorCreator : IStatusViewCreator
    {
        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventAggregator"></param>
        public OutputVoltageMonitorCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Inspects the device and creates a output voltage status view.
        /// </summary>
        public GeneralStatusView CreateView(IDevice device)
        {
            if (DeviceHelper.GetStatusItems(device).Any(item => item.Id == StatusItemId.OutputVoltage))
            {
                GeneralStatusView statusView = new GeneralStatusView();
                OutputVoltageStatusViewModel context = new OutputVoltageStatusViewModel(device, _eventAggregator);
                statusView.DataContext = context;

                statusView.DataContext = context;
                // A Binding with no source resolves against the DataContext. The view's IsPrimary
                // therefore follows the view model's IsPrimary, which changes with closed-loop
                // notifications.
                Binding isPrimaryBinding = new Binding("IsPrimary");
                statusView.SetBinding(GeneralStatusView.IsPrimaryProperty, isPrimaryBinding);
                return statusView;
            }

            return null;
        }
    }
}

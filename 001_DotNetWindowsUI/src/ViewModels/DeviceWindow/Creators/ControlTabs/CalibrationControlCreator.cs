/*
 * Builds a tab titled "Calibration" for a device that implements both ICalibration and
 * IStatusRequest. The view model gets the shared event aggregator, and the view is wrapped in a
 * ControlTabItem that pairs the header text with the view.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlTabs;

    internal class CalibrationControlCreator : ITableViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public CalibrationControlCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public ITableViewItem CreateView(IDevice device)
        {
            // Both interfaces are required; if either is missing, the result is null and no
            // Calibration tab is shown.
            if (device is ICalibration && device is IStatusRequest)
            {
                var view = new CalibrationView();
                var viewModel = new CalibrationViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return new ControlTabItem("Calibration", view);
            }

            return null;
        }

        #endregion
    }
}

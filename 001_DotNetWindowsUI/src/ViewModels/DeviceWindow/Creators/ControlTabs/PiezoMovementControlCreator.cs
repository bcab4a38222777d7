/*
 * Builds a tab titled "Piezo Movement" for a device that implements output voltage, position and
 * position-control-mode features. The view model gets the shared event aggregator.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlTabs;

    internal class PiezoMovementControlCreator : ITableViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public PiezoMovementControlCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public ITableViewItem CreateView(IDevice device)
        {
            // All three interfaces are required; a device missing any one of them gets null, and
            // no Piezo Movement tab is shown.
            if (device is IOutputVoltage && device is IPosition && device is IPositionControlMode)
            {
                var view = new PiezoMovementView();
                var viewModel = new PiezoMovementViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return new ControlTabItem("Piezo Movement", view);
            }

            return null;
        }

        #endregion
    }
}

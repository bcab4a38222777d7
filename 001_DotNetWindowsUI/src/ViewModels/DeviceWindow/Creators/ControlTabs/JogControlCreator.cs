/*
 * Builds a tab titled "Jog" for any device that implements IMove, and returns null otherwise. The
 * Jog view model gets the shared event aggregator.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlTabs;

    internal class JogControlCreator : ITableViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public JogControlCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public ITableViewItem CreateView(IDevice device)
        {
            // This is the same IMove test that the Move tab uses, so the two tabs always appear
            // together for the same device.
            if (device is IMove)
            {
                var view = new JogView();
                var viewModel = new JogViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return new ControlTabItem("Jog", view);
            }

            return null;
        }

        #endregion
    }
}

/*
 * Builds a tab titled "Move" for any device that implements IMove, and returns null otherwise. The
 * Move view model gets the shared event aggregator.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlTabs
{
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Tabs;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlTabs;

    internal class MoveControlCreator : ITableViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public MoveControlCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public ITableViewItem CreateView(IDevice device)
        {
            // This is the same IMove test that the Jog tab uses, so a device with IMove gets both
            // tabs and a device without it gets neither.
            if (device is IMove)
            {
                var view = new MoveView();
                var viewModel = new MoveViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return new ControlTabItem("Move", view);
            }

            return null;
        }

        #endregion
    }
}

/*
 * Builds a position status display for a device whose status items include Position. It pairs a
 * GeneralStatusView with a PositionStatusViewModel that gets the shared event aggregator. It also
 * binds the view's IsPrimary dependency property to the view model.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using System.Linq;
    using System.Windows.Data;
    
    using global::Common.Events;

    using Thorlabs.MotionControl.XA;

    using DotNet_Windows_UI.Common;
    using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;
    using DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay;

    internal class PositionMonitorCreator : IStatusViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public PositionMonitorCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public GeneralStatusView CreateView(IDevice device)
        {
            // The device's full status item list is fetched and searched for a Position entry.
            var statusItems = device.GetStatusItems();
            // A device without the Position status item gets null, which means no position
            // monitor is shown.
            if (!statusItems.Any(item => item.Id == StatusItemId.Position))
            {
                return null;
            }

            var view = new GeneralStatusView();
            var viewModel = new PositionStatusViewModel(device, _eventAggregator);
            view.DataContext = viewModel;
            // A binding with no source resolves against the view's DataContext, which is the
            // PositionStatusViewModel set above, so the view's IsPrimary follows the view model's
            // IsPrimary property.
            var binding = new Binding("IsPrimary");
            view.SetBinding(GeneralStatusView.IsPrimaryProperty, binding);
            return view;
        }

        #endregion
    }
}

/*
 * Builds the Zero button for a device that implements the piezo IZero feature, and returns null
 * for any other device. It keeps the shared event aggregator so that every ZeroViewModel it
 * creates gets the same instance that the window's other controls use.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class ZeroButtonCreator : IViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public ZeroButtonCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            // The presence of the IZero interface alone decides whether the button is created.
            if (device is IZero)
            {
                var view = new ZeroView();
                // The whole device is passed, not the IZero cast, together with the shared
                // aggregator.
                var viewModel = new ZeroViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

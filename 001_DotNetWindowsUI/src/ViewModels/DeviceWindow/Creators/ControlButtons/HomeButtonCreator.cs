/*
 * Builds the Home button for a device that implements IHome and returns null for any other device.
 * It keeps the shared event aggregator so each HomeViewModel it creates sees move and enable
 * events published by the other controls of the window.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using global::Common.Events;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class HomeButtonCreator : IViewCreator
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors and Destructors

        public HomeButtonCreator(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            // Only IHome is tested, but HomeViewModel also requires IStatusItems and
            // INotificationRaised and throws NullReferenceException if either is missing.
            if (device is IHome)
            {
                var view = new HomeView();
                // The same aggregator instance goes to every Home view model this creator builds.
                var viewModel = new HomeViewModel(device, _eventAggregator);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

/*
 * Builds the Enable button and its view model for a device that implements IEnableState, and
 * returns null otherwise so the caller can leave the button out.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class EnableButtonCreator : IViewCreator
    {
        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            // Only IEnableState is tested here, but EnableViewModel also requires IStatusItems and
            // INotificationRaised and throws if either is missing.
            if (device is IEnableState)
            {
                var view = new EnableView();
                var viewModel = new EnableViewModel(device);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

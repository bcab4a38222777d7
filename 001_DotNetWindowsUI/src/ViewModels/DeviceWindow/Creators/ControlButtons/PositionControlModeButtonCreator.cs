/*
 * Builds the open/closed-loop switch button for a device that implements IPositionControlMode, and
 * returns null for any other device.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.Piezo.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class PositionControlModeButtonCreator : IViewCreator
    {
        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            // Only IPositionControlMode is tested, but the view model also requires IEnableState,
            // IStatusItems, INotificationRaised and IMaxTravel, and it throws if any of them is
            // missing.
            if (device is IPositionControlMode)
            {
                var view = new PositionControlModeView();
                var viewModel = new PositionControlModeViewModel(device);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

/*
 * Builds the Identify button for a device that implements IIdentify, and returns null otherwise so
 * the caller can skip the button.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class IdentifyButtonCreator : IViewCreator
    {
        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            if (device is IIdentify)
            {
                var view = new IdentifyView();
                // The type test above means this cast cannot yield null, so IdentifyViewModel's
                // null check never fires from this path.
                var viewModel = new IdentifyViewModel(device as IIdentify);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

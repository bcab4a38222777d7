/*
 * Builds the Stop button for a device that implements IStop, and returns null otherwise so the
 * caller can leave the button out.
 */
namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.ControlButtons
{
    using System.Windows;

    using Thorlabs.MotionControl.XA;
    using Thorlabs.MotionControl.XA.DeviceFeatures;

    using DotNet_Windows_UI.ViewModels.DeviceWindow.Buttons;
    using DotNet_Windows_UI.Views.DeviceWindow.ControlButtons;

    internal class StopButtonCreator : IViewCreator
    {
        #region Public Methods and Operators

        public FrameworkElement CreateView(IDevice device)
        {
            if (device is IStop)
            {
                var view = new StopView();
                // The type test above means this cast always succeeds, so StopViewModel's null
                // check never fires from this path.
                var viewModel = new StopViewModel(device as IStop);
                view.DataContext = viewModel;
                return view;
            }

            return null;
        }

        #endregion
    }
}

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators
{
    using System.Windows;

    using Thorlabs.MotionControl.XA;

    /// <summary>
    /// Builds a control button view for a device, or null when the device lacks its feature.
    /// </summary>
    internal interface IViewCreator
    {
        FrameworkElement CreateView(IDevice device);
    }
}

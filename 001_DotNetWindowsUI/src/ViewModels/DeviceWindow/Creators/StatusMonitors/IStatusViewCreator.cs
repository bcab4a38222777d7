namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using Thorlabs.MotionControl.XA;

    using DotNet_Windows_UI.Views.DeviceWindow.StatusDisplay;

    /// <summary>
    /// Builds a status monitor view for a device, or null when the device lacks its status item.
    /// </summary>
    internal interface IStatusViewCreator
    {
        GeneralStatusView CreateView(IDevice device);
    }
}

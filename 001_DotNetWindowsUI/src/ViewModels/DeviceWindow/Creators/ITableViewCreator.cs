namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators
{
    using Thorlabs.MotionControl.XA;

    /// <summary>
    /// Builds a control tab for a device, or null when the device lacks its feature.
    /// </summary>
    internal interface ITableViewCreator
    {
        ITableViewItem CreateView(IDevice device);
    }
}

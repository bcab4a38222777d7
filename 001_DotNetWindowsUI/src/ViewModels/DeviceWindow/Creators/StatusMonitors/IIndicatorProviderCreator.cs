namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using Thorlabs.MotionControl.XA;

    /// <summary>
    /// Builds a status indicator provider for a device, or null when the device lacks its status
    /// items.
    /// </summary>
    internal interface IIndicatorProviderCreator
    {
        IStatusIndicatorProvider CreateIndicatorProvider(IDevice device);
    }
}

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators.StatusMonitors
{
    using DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay;

    /// <summary>
    /// Provides the status indicators the device window shows.
    /// </summary>
    public interface IStatusIndicatorProvider
    {
        IStatusIndicator[] GetStatusIndicators();
    }
}

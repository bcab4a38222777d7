namespace DotNet_Windows_UI.ViewModels.DeviceWindow.Creators
{
    /// <summary>
    /// A tab of the device window: its header and its view.
    /// </summary>
    public interface ITableViewItem
    {
        object Content { get; }

        object Header { get; }
    }
}

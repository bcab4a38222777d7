using System.Windows.Media;

namespace DotNet_Windows_UI.ViewModels.DeviceWindow.StatusDisplay
{
    /// <summary>
    /// One status indicator: its brush and its text.
    /// </summary>
    public interface IStatusIndicator
    {
        Brush IndicatorBrush { get; }

        string IndicatorText { get; }
    }
}

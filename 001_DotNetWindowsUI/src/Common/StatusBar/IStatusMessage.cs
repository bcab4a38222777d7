using DotNet_Windows_UI.Controls.StatusMessageDisplayer;

namespace DotNet_Windows_UI.Common.StatusBar
{
    /// <summary>
    /// A message that StatusBarManager shows in turn.
    /// </summary>
    public interface IStatusMessage
    {
        Status Status { get; }

        StatusMessage StatusMessage { get; }

        StatusChronergy StatusChronergy { get; }
    }
}

namespace DotNet_Windows_UI.Common.StatusBar
{
    /// <summary>
    /// Severity of a status bar message. The status bar shows the highest one present.
    /// </summary>
    public enum Status
    {
        Normal,
        Warning,
        Error
    }
}

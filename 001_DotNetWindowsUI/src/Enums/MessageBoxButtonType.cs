namespace DotNet_Windows_UI.Enums
{
    /// <summary>
    /// The set of buttons a CustomMessageBox shows.
    /// </summary>
    public enum MessageBoxButtonType
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
        AbortRetry,
        AbortRetryIgnore
    }
}

namespace DotNet_Windows_UI.Enums
{
    /// <summary>
    /// The kind of message, which fixes a CustomMessageBox's caption, icon and buttons.
    /// </summary>
    public enum MessageBoxType
    {
        None,
        Information,
        Question,
        Warning,
        Error
    }
}

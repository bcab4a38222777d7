namespace DotNet_Windows_UI.Enums
{
    /// <summary>
    /// A message box button. Its name is the text the button shows.
    /// </summary>
    public enum ButtonType
    {
        OK,
        Cancel,
        Yes,
        No,
        Abort,
        Retry,
        Ignore
    }
}

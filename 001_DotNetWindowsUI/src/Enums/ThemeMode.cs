namespace DotNet_Windows_UI.Enums
{
    /// <summary>
    /// The colour themes the application can switch between.
    /// </summary>
    public enum ThemeMode
    {
        Dark,
        Light
    }
}

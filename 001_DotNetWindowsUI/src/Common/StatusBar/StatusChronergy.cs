namespace DotNet_Windows_UI.Common.StatusBar
{
    /// <summary>
    /// How long a status bar message stays: shown once, or shown in turn until it is removed.
    /// </summary>
    public enum StatusChronergy
    {
        Once,
        Abiding
    }
}

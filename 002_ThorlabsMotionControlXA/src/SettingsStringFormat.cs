namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Byte-backed formats for exported settings strings: semi-structured (0) or JSON (1).
    /// </summary>
    public enum SettingsStringFormat : byte
    {
        SemiStructured = 0x00,
        Json = 0x01
    }
}

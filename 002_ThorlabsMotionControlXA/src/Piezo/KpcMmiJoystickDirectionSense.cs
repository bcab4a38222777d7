namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Joystick direction sense for the KPC MMI: disabled, normal or inverted.
    /// </summary>
    public enum KpcMmiJoystickDirectionSense
    {
        Disabled = 0x00000000,
        Normal = 0x00000001,
        Inverted = 0x00000002
    }
}

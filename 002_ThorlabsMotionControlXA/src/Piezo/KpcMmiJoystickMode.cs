namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// KPC MMI joystick modes numbered from 1; there is no zero member.
    /// </summary>
    public enum KpcMmiJoystickMode
    {
        ControlsPositionOrVoltage = 0x00000001,
        Jogs = 0x00000002,
        GoesToPositionOrVoltage = 0x00000003
    }
}

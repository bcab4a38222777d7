namespace Thorlabs.MotionControl.XA.Piezo
{
    /// <summary>
    /// Byte-backed piezo control modes, with open-loop and closed-loop modes each having a smooth
    /// variant.
    /// </summary>
    public enum PositionControlMode : byte
    {
        OpenLoop = 0x01,
        ClosedLoop = 0x02,
        OpenLoopSmooth = 0x03,
        ClosedLoopSmooth = 0x04
    }
}

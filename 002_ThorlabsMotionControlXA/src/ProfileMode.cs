namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Motion profile shapes: trapezoidal, velocity contouring, S-curve and electronic gear.
    /// </summary>
    public enum ProfileMode
    {
        Trapezoidal = 0x00000000,
        VelocityContouring = 0x00000001,
        SCurve = 0x00000002,
        ElectronicGear = 0x00000003
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Position-loop scenarios that select which parameter set IPositionLoopParams reads or writes.
    /// </summary>
    public enum PositionLoopScenario
    {
        Single = 0x00000000,
        Stationary = 0x00000001,
        Accelerating = 0x00000002,
        AtConstantVelocity = 0x00000003
    }
}

namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Stepper loop modes: open (1) and closed (2).
    /// </summary>
    public enum StepperLoopParamsLoopMode
    {
        Open = 0x00000001,
        Closed = 0x00000002
    }
}

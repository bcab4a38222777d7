namespace Thorlabs.MotionControl.XA
{
    /// <summary>
    /// Short-backed stop modes: immediate (1) or profiled (2).
    /// </summary>
    public enum StopMode : short
    {
        Immediate = 1,
        Profiled = 2
    }
}

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the bow index and writes a new one; both calls take a wait timeout.
    /// </summary>
    public interface IBowIndex
    {
        BowIndex GetBowIndex(System.TimeSpan waitTimeout);

        void SetBowIndex(BowIndex newBowIndex, System.TimeSpan waitTimeout);
    }
}

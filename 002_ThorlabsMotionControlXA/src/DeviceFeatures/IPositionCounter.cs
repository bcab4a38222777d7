namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the position counter with a wait timeout and writes a new value.
    /// </summary>
    public interface IPositionCounter
    {
        int GetPositionCounter(System.TimeSpan waitTimeout);

        void SetPositionCounter(int positionCounter);
    }
}

namespace Thorlabs.MotionControl.XA.DeviceFeatures
{
    /// <summary>
    /// Reads the encoder counter with a wait timeout and writes a new count.
    /// </summary>
    public interface IEncoderCounter
    {
        int GetEncoderCounter(System.TimeSpan waitTimeout);

        void SetEncoderCounter(int newEncoderCounter);
    }
}

namespace Thorlabs.MotionControl.XA.Piezo.DeviceFeatures
{
    /// <summary>
    /// Reads the piezo position as a short and writes a new one.
    /// </summary>
    public interface IPosition
    {
        short GetPosition(System.TimeSpan waitTimeout);

        void SetPosition(short position);
    }
}
